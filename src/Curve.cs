/*
 * Bends the scene through the global shader vector _QOffset, whose x and y are written by
 * TweenSide and TweenHill. Enabling stops tweens, zeroes the curve and starts a self-repeating
 * chain in which StartNewCurve tweens both axes toward random targets. LateUpdate pushes the
 * current value every frame.
 */
using UnityEngine;

public class Curve : MonoBehaviour
{

    private Vector4 curveValue;
	
	void OnEnable () 
	{
		ResetCurve();
		// Cancelling first keeps a StartNewCurve still pending from an earlier enable from running
		// a second chain alongside the new one.
		CancelInvoke();
		StartNewCurve();
	}
	
	void LateUpdate () 
	{
		Shader.SetGlobalVector("_QOffset", curveValue);
	}
	
	void StartNewCurve()
	{
		float t = Random.Range(1.9f, 5f);
		CurveRandom(t);
		// t sets both the tween length and the wait: for t = 3 the tweens end at 3 s and the next
		// curve starts at 3.2 s.
		Invoke("StartNewCurve", t + 0.2f); // wait for iTweens to finish before calling next iTween
	}
	
	void ResetCurve()
	{
		iTween.Stop(gameObject);
		curveValue = Vector4.zero;
		Shader.SetGlobalVector("_QOffset", curveValue);
	}
	
	void TweenSide(float f)
	{
		// Only x is replaced, so the hill tween updating y at the same time is not overwritten.
		curveValue = new Vector4(f, curveValue.y, curveValue.z, curveValue.w);
	}
	
	void TweenHill(float f)
	{
		curveValue = new Vector4(curveValue.x, f, curveValue.z, curveValue.w);
	}
	
	void Straighten()
	{		
		iTween.ValueTo(gameObject, iTween.Hash("from", curveValue.x, "to", 0, "time", 1, 
			"easetype", iTween.EaseType.easeInOutSine, "onupdate", "TweenSide"));
		iTween.ValueTo(gameObject, iTween.Hash("from", curveValue.y, "to", 0, "time", 1, 
			"easetype", iTween.EaseType.easeInOutSine, "onupdate", "TweenHill"));
	}
	
	void CurveRight()
	{		
		float i = Random.Range(200, 400);
		float t = Random.Range(1.9f, 2.9f);
		
		iTween.ValueTo(gameObject, iTween.Hash("from", curveValue.x, "to", i, "time", t, 
			"easetype", iTween.EaseType.easeInOutSine, "onupdate", "TweenSide"));
	}
	
	void CurveLeft()
	{		
		float i = Random.Range(-200, -400);
		float t = Random.Range(1.9f, 2.9f);
		
		iTween.ValueTo(gameObject, iTween.Hash("from", curveValue.x, "to", i, "time", t, 
			"easetype", iTween.EaseType.easeInOutSine, "onupdate", "TweenSide"));
	}
	
	void CurveHill()
	{		
		float i = Random.Range(0, 300);
		float t = Random.Range(1.9f, 2.9f);
		
		iTween.ValueTo(gameObject, iTween.Hash("from", curveValue.y, "to", i, "time", t, 
			"easetype", iTween.EaseType.easeInOutSine, "onupdate", "TweenHill"));
	}
	
	void CurveRandom (float time)
	{
		// The integer overload excludes the maximum, so x is a whole number from -400 to 399 and y
		// from 0 to 299.
		float x = Random.Range(-400, 400);
		float y = Random.Range(0, 300);

		iTween.ValueTo(gameObject, iTween.Hash("from", curveValue.x, "to", x, "time", time,
			"easetype", iTween.EaseType.easeInOutSine, "onupdate", "TweenSide"));
		iTween.ValueTo(gameObject, iTween.Hash("from", curveValue.y, "to", y, "time", time,
			"easetype", iTween.EaseType.easeInOutSine, "onupdate", "TweenHill"));
	}
}
