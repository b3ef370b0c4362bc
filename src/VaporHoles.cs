using UnityEngine;

public class VaporHoles : MonoBehaviour {
	public GameObject vapor1;
	public GameObject vapor2;
	float[] vaporPos;
	
	void Awake()
	{
		vaporPos = new float[] {-1.15f, 0f, 1.15f};
	}
	
	void Update () {
	
	}
	
	void OnEnable()
	{
		// Range(1,3) gives 1 or 2 vents.
		int num = Random.Range(1,3);
		int posIndex = Random.Range(0,3);
		
		//set first gas hole's position
		vapor1.SetActive(true);
		vapor1.transform.localPosition = new Vector3(vaporPos[posIndex],vapor1.transform.localPosition.y,vapor1.transform.localPosition.z);
		
		//set second gasHole
		if(num == 2)
		{
			vapor2.SetActive(true);
			
			//find a different spot (rather than 1/3 chance of getting same)
			int oldPosIndex = posIndex;
			while(posIndex == oldPosIndex)
			{
				posIndex = Random.Range(0,3);
			}
			vapor2.transform.localPosition = new Vector3(vaporPos[posIndex],vapor2.transform.localPosition.y,vapor2.transform.localPosition.z);
		}
		else
		{
			vapor2.SetActive(false);
		}
	}
}
