using UnityEngine;

//breaks a text object up into multiple lines, shrinks if it is a different language
public class MultilineText : MonoBehaviour
{
    public int lineLength; 

    int originalLineLength;

    bool alreadyMultilined;

    void Awake()
    {
        // Kept so each language scales from the inspector value, not an already shrunk one.
        originalLineLength = lineLength;
    }

    void OnEnable()
    {
        SetMultiline();
    }
    
    public void SetMultiline()
    {
        lineLength = originalLineLength;
        if(Globals.language == Globals.languages.RUSSIAN)
        {
            // Wider-glyph languages get shorter lines: 80 percent for Russian, 40 percent for
            // Japanese and Chinese, 75 percent for Korean.
            lineLength = Mathf.FloorToInt(originalLineLength *.8f);
        }
        else if(Globals.language == Globals.languages.JAPANESE)
        {
            lineLength = Mathf.FloorToInt(originalLineLength *.4f);
        }
        else if(Globals.language == Globals.languages.CHINESE)
        {
            lineLength = Mathf.FloorToInt(originalLineLength *.4f);
        }
        else if(Globals.language == Globals.languages.KOREAN)
        {
            lineLength = Mathf.FloorToInt(originalLineLength *.75f);
        }

        
        // Existing breaks are turned back into spaces, so rewrapping already wrapped text does not
        // stack line breaks.
        string reassemble = string.Empty;
        if(GetComponent<EasyFontTextMesh>())
        {
            reassemble = GetComponent<EasyFontTextMesh>().Text;
            GetComponent<EasyFontTextMesh>().Text = ResolveTextSize(reassemble, lineLength);
        }
        else if(GetComponent<TextMesh>())
        {
            reassemble = GetComponent<TextMesh>().text;
            GetComponent<TextMesh>().text = ResolveTextSize(reassemble, lineLength);
        }

        alreadyMultilined = true;
    }
    
    /// <summary>
    /// Greedy word wrap; a single word longer than lineLength stays on its own overlong line.
    /// </summary>
    string ResolveTextSize(string input, int lineLength) 
    {
        
        // Split the string into a bunch of words.
        string separater = " ";
        input = input.Replace("\n", separater);
        string[] words = input.Split(" "[0]);
        
        // Build a string, fitting as many words on a line
        // as allowed given the line length
        string result = string.Empty;
        string currentLine = string.Empty;
        foreach (string word in words) 
        {
            // If the next word would mean the line is too
            // long, start a new line.
            string combo = currentLine + " " + word;
            if(combo.Length > lineLength)
            {
                result += currentLine + "\n";
                currentLine = word;
                
            }
            else
            {
                currentLine = combo;
            }
            
        }
        
        // Add the last line to the start of the text block
        result += currentLine;
        
        
        // trim off the leading character
        return result.Substring(1, result.Length - 1);
    }
}
