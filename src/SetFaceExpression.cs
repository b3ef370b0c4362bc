/*
 * Each time the object is enabled, the face texture's offset is set from offsetx and offsety, on
 * the face object's material and/or faceMat, whichever is set.
 */
using UnityEngine;

public class SetFaceExpression : MonoBehaviour
{
	public GameObject face;
	public Material faceMat;
	public float offsetx;
	public float offsety;

	void OnEnable ()
	{
		if(face)
		{
			face.renderer.material.mainTextureOffset = new Vector2(offsetx, offsety);
		}
		if(faceMat)
		{
			faceMat.mainTextureOffset = new Vector2(offsetx, offsety);
		}
	}	
}
