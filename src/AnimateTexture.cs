using UnityEngine;

public class AnimateTexture : MonoBehaviour {
	
	
	public Texture [] textures; //Create an array for all the animation textures, (can drag from Project pane
	public Material [] materials;
	public float speedmin;
	public float speedmax; //how fast in textures/second to animation display loop is traversed, between min and max.
	
	
	
	private float progress = 0; //0.0 to 1.0 progress from one texture to the next.
	private int textureIndex = 0; //which number texture is starting
	private float speed;
	
	
	void Start()
	{
		// Picked once per instance so copies don't swap textures in step.
		speed = Random.Range(speedmin,speedmax);
	}
	
    void LateUpdate() 
	{
		
		progress += speed * Time.deltaTime; //percentage of animating from one texture to the next.
		
		// if enough time has passed in decimal percentage form, move to the next texture and decrement the time value
		if (progress > 1.0f) 
		{
			// Subtracting one rather than zeroing keeps the leftover progress, so the average rate
			// holds.
			progress--;
			textureIndex++;
			
			// when we reach the end of the textures, go back to the first one
			if (textureIndex >= materials.Length) { textureIndex = 0; }
			
			// The material is only assigned when the index changes, not every frame.
			renderer.material = materials[textureIndex];
			
	    }
		
	}
}
