using UnityEngine;

public class TotemCollect : MonoBehaviour
{
	public GameObject hintArrow;

	bool collected = false;

	void OnEnable()
	{
		collected = false;
	}

	void Start()
	{
		iTween.MoveBy(hintArrow, iTween.Hash("y", 0.2f, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
	}

	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// The flag makes repeat calls do nothing until the totem is enabled again.
	/// </summary>
	public void Collected()
	{
		// has to be collected by player, otherwise, get rid of it
		if(!collected)
		{
			collected = true;
			transform.parent = null;	// so hidden map doesn't get it
			this.gameObject.SetActive(false);
		}
	}
}
