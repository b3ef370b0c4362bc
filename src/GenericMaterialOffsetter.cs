/*
 * Scrolls a material's main texture offset every frame, adding speed times frame time on each axis
 * to a running total.
 */
using UnityEngine;

public class GenericMaterialOffsetter : MonoBehaviour {

	public Material offsetMaterial;
	public float offsetSpeedX;
	public float offsetSpeedY;

	private float offsetCountX;
	private float offsetCountY;

	// Use this for initialization
	void Awake () {
		if (!offsetMaterial) {
			// Falls back to this renderer's own material when none is assigned.
			offsetMaterial = renderer.material;
		}
	}
	
	// Update is called once per frame
	void Update () {
		offsetCountX += Time.deltaTime * offsetSpeedX;
		offsetCountY += Time.deltaTime * offsetSpeedY;
		offsetMaterial.mainTextureOffset = new Vector2 (offsetCountX, offsetCountY);
	}
}
