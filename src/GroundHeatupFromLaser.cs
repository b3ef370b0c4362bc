/*
 * Fades the grafx material's alpha from 0 up to 0.5 and back to 0, each half lasting the given
 * time, driven by a coroutine and iTween.
 */
using UnityEngine;
using System.Collections;

public class GroundHeatupFromLaser : MonoBehaviour {

    public GameObject grafx;

    void OnEnable()
    {
        // Stops a glow left running from an earlier activation.
        StopAllCoroutines();
    }

	public IEnumerator Glow(float timing)
    {
        iTween.Stop(this.gameObject);
        grafx.renderer.material.color = new Color(1f, 1f, 1f, 0f);
        // Waits one frame after iTween.Stop before starting a new tween.
        yield return null;

        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", .5f, "time", timing, "easetype", iTween.EaseType.easeInSine, "onupdate", "GlowTween"));
        yield return new WaitForSeconds(timing);

        iTween.ValueTo(this.gameObject, iTween.Hash("from", .5f, "to", 0f, "time", timing, "easetype", iTween.EaseType.easeInSine, "onupdate", "GlowTween"));

    }

    void GlowTween(float f)
    {
        grafx.renderer.material.color = new Color(1f, 1f, 1f, f);
    }
}
