// Stand-in for the Standard Assets image effects (camera post effects): written from the game's
// calls; they keep their settings and are switched by Behaviour.enabled, nothing is drawn.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {
	Material effectMaterial;

	/// <summary>The effect's material, created on first use.</summary>
	protected Material material {
		get {
			if (effectMaterial == null) effectMaterial = new Material();
			return effectMaterial;
		}
	}
}

public class VortexEffect : MonoBehaviour {
	public float angle;
	public Vector2 center;
}

public class NoiseEffect : MonoBehaviour {
	public float grainIntensityMin;
	public float grainIntensityMax;
}

public class ScreenOverlay : MonoBehaviour {
}

public class SimplePixelizer : MonoBehaviour {
}
