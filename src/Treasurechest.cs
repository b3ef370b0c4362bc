using UnityEngine;

public class Treasurechest : MonoBehaviour {
	public Animator animator;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnEnable()
	{
		
	}
	
	void FixedUpdate () 
	{
		//if is being hit by a gun player
		if(animator.GetBool("Hit"))
		{
			//set back to false to make sure we don't loop
			animator.SetBool("Hit",false);
		}
	}
}
