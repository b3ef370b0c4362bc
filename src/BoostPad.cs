using UnityEngine;

public class BoostPad : MonoBehaviour {
    
    public Material conveyorMat;
    
    private float offset;
    
	// Use this for initialization
	void Start () 
    {
	
	}

	// Update is called once per frame
	void LateUpdate () 
    {
        offset -= Time.deltaTime * 5f * Globals.monsterMoveScalar;
        conveyorMat.mainTextureOffset = new Vector2(0, offset);

        // Whole-unit shifts leave a tiling texture unchanged, and keep the float small.
        if (offset < -100f)
        {
            offset += 100f;
        }
		
	}
}
