/*
 * Carries a sound-effect clip plus an optional position, defaulting to the origin, and an optional
 * parent transform.
 */
using UnityEngine;

public class PlaySFXEvent {
	public SFXManager.SFX Clip { get; set; }
	public Vector3 Position { get; set; }
	public Transform Parent { get; set; }

	public PlaySFXEvent(SFXManager.SFX clip, Vector3 position = default(Vector3), Transform parent = null) {
		Clip = clip;
		Position = position;
		Parent = parent;
	}
}
