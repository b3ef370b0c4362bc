/*
 * Sets random speeds on the listed animators in Awake for chickens, bats and eyeballs. On every
 * enable, it lifts each animator's grandparent 0.75 units up for bats and eyeballs.
 */
using UnityEngine;

public class AnimationOffsetter : MonoBehaviour {
	
	public Animator[] animators;
	public enum creatureTypes {CHICKENS, GOATS, BATS, EYEBALLS, BOULDERS};
	public creatureTypes creatureType;
	
	public float minSpeed = 0.8f;
	public float maxSpeed = 1.2f;
	
	// Use this for initialization
	void Awake () 
	{
		// Goats and boulders keep the animator speeds they were authored with.
		if (creatureType==creatureTypes.CHICKENS || creatureType==creatureTypes.BATS || creatureType==creatureTypes.EYEBALLS)
		{
			for (int i=0;i<animators.Length;i++)
			{
				animators[i].speed = Random.Range(minSpeed,maxSpeed);
			}
		}
	}
	
	void OnEnable()
	{
		if (creatureType==creatureTypes.BATS || creatureType==creatureTypes.EYEBALLS)
		{
			for (int i=0;i<animators.Length;i++)
			{
				animators[i].transform.parent.parent.Translate(0f,0.75f,0f);
			}
		}
	}
}
