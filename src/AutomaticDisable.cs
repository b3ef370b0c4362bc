using UnityEngine;

public class AutomaticDisable : MonoBehaviour 
{
    private float disableCounter;
    
    public float disableThreshold = 5;

	// Use this for initialization
	void Start () 
    {
	
	}
    
    void OnEnable()
    {
        // Restarting on each enable gives a reused object the full delay again.
        disableCounter = 0;
    }

	// Update is called once per frame
	void Update () 
    {
        disableCounter += Time.deltaTime;

        if (disableCounter > disableThreshold)
        {
            disableCounter = 0f;
            gameObject.SetActive(false);
        }
	}
}
