/*
 * Moves a projectile in three linear hops, each lasting s seconds, and then deactivates it. Each
 * hop shifts x by half of diffX, so from x 0 with target 2 the landings are at x 1, 2 and 3, with
 * z 0.75, 0 and -1. A bounce sound plays at the start of the second and third hops.
 */
using UnityEngine;

public class BossProjectile : MonoBehaviour 
{

	/// <summary>
	/// The height of every landing point.
	/// </summary>
	public float groundLevel;
	
	private float fireSpeed, diffX;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	
	}
	
	public void Shoot(float x, float s) 
	{
		// Each hop peaks a quarter of diffX along, halfway in z to the next landing; the first
		// peak is at height 1 and the later ones at 0.5.
		diffX = x - transform.position.x;
		fireSpeed = s;		
		
		// get forward midpoint
		float midZ = (transform.position.z + 0.75f)*0.5f;
		
		Vector3[] targets = new Vector3[]
		{
			new Vector3(transform.position.x + diffX*0.25f, 1, midZ),
			new Vector3(transform.position.x + diffX*0.5f, groundLevel, 0.75f)
		};
		iTween.MoveTo(gameObject, iTween.Hash("path", targets, "easetype", iTween.EaseType.linear, "time", fireSpeed, "oncomplete", "Shoot2"));
	}
	
	void Shoot2() 
	{
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.projectileBounce, transform.position, null));
		
		// get forward midpoint
		float midZ = transform.position.z*0.5f;
		
		Vector3[] targets = new Vector3[]
		{
			new Vector3(transform.position.x + diffX*0.25f, 0.5f, midZ),
			new Vector3(transform.position.x + diffX*0.5f, groundLevel, 0)
		};
		iTween.MoveTo(gameObject, iTween.Hash("path", targets, "easetype", iTween.EaseType.linear, "time", fireSpeed, "oncomplete", "Shoot3"));
	}
	
	void Shoot3() 
	{	
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.projectileBounce, transform.position, null));
		
		Vector3[] targets = new Vector3[]
		{
			new Vector3(transform.position.x + diffX*0.25f, 0.5f, -0.55f),
			new Vector3(transform.position.x + diffX*0.5f, groundLevel, -1.0f)
		};
		iTween.MoveTo(gameObject, iTween.Hash("path", targets, "easetype", iTween.EaseType.linear, "time", fireSpeed, "oncomplete", "Disable"));
	}
		
	void Disable()
	{
		gameObject.SetActive(false);
	}
}
