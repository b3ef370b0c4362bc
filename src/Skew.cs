using UnityEngine;

/// <summary>
/// The menu label differs from the class name; the effect draws through the _Offset and _Mask
/// shader properties.
/// </summary>
[AddComponentMenu("Image Effects/Vortex")]
[ExecuteInEditMode]
public class Skew : ImageEffectBase
{
	public float offset;
	public Texture2D mask;
	
	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetFloat("_Offset", offset);
		material.SetTexture("_Mask", mask);
		// The material must define _Offset and _Mask for these settings to take effect.
		Graphics.Blit (source, destination, material);
	}
}
