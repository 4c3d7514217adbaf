/*
 * Each time the object is enabled, it sets the scale to zero, waits delayBeforeScale, then grows
 * to originScale along scaleCurve over scaleTime, finishing exactly at originScale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RescaleOnEnable : MonoBehaviour {
    public AnimationCurve scaleCurve;
	public float scaleTime = 0.5f;
	public Vector3 originScale;
	public float delayBeforeScale = 0.5f;


	void OnEnable()
	{
		transform.localScale = Vector3.zero;
		StartCoroutine (Rescale ());

	}
	
	IEnumerator Rescale()
	{
		yield return new WaitForSeconds (delayBeforeScale);
		int frames = (int)(scaleTime/Time.smoothDeltaTime);
		float step = 1f/frames;
		float t = -step;
		for(int i = 0; i <= frames; i++)
		{
			t += step;
			transform.localScale = customLerp(Vector3.zero, originScale, scaleCurve.Evaluate(t));
			yield return new WaitForEndOfFrame();
		}
		transform.localScale = originScale;
	}

	/// <summary>
	/// Unclamped interpolation, so curve values above 1 overshoot originScale, which Vector3.Lerp
	/// would clamp.
	/// </summary>
	Vector3 customLerp(Vector3 fromVec, Vector3 toVec, float t)
	{
		return fromVec + (toVec - fromVec) * t;
	}
}
