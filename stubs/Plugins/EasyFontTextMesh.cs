// Stand-in for the EasyFontTextMesh plug-in (text meshes with outlines and gradients): written from
// the game's calls; it keeps the text and its look, nothing is drawn.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour {
	public string Text { get; set; } = "";
	public Color FontColorTop { get; set; } = Color.white;
	public Color FontColorBottom { get; set; } = Color.white;
	public Color OutlineColor { get; set; } = Color.black;
	public Font FontType { get; set; }
	public Material CustomFillMaterial { get; set; }

	/// <summary>Rebuilds the mesh in the editor; there is no mesh here.</summary>
	public void RefreshMeshEditor() {
	}

	/// <summary>One colour for the whole text: top and bottom of the gradient.</summary>
	public void SetColor(Color color) {
		FontColorTop = color;
		FontColorBottom = color;
	}
}
