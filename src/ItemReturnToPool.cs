/*
 * Returns pooled children to this object and deactivates them on quest completion, reset or enemy
 * clearing. This happens only when some recorded child has been reparented away, which shows as
 * fewer children than Start counted.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemReturnToPool : MonoBehaviour 
{
	private List<GameObject> childrens;
	private int childrensCount;
	
	void Awake()
	{	
		EventRouter.Subscribe(Globals.eventTypes.QUESTCOMPLETED, RestoreChildren);
		EventRouter.Subscribe(Globals.eventTypes.RESET, RestoreChildren);
		EventRouter.Subscribe(Globals.eventTypes.CLEARALLENEMIES, RestoreChildren);
	}
	
	void Start()
	{
		childrensCount = transform.childCount;
		
		childrens = new List<GameObject>();
		
		for(int i = 0; i < childrensCount; i++)
		{
			childrens.Add(transform.GetChild(i).gameObject);
		}
	}
	
	void RestoreChildren(EventRouter.Event evt)
	{
		if(childrensCount > transform.childCount)
		{
			foreach(GameObject child in childrens)
			{
				child.SetActive(false);
				child.transform.parent = transform;
			}
		}
	}
}
