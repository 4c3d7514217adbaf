/*
 * Plays a looping pointer hint. On enable it hides itself at zero scale, sends "BackToOrigin" to
 * mouseObj, hides aimObj and starts an endless loop. Each pass waits startMoveDelay, then grows
 * the object while it travels from startPos to mousePos. It then sends "Move" to mouseObj, shows
 * aimObj, travels on to endPos and waits loopDelay. Move and Rescale both turn a duration into a
 * frame count using Time.smoothDeltaTime, and step a normalized t from 0 to 1 through an
 * AnimationCurve.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FingerAnimation : MonoBehaviour {
	public AnimationCurve scaleCurve;
	public float scaleTime = 1f;
	public Vector2 sizeFromTo;
	public AnimationCurve moveCurve;
	public Vector3 startPos;
	public Vector3 mousePos;
	public Vector3 endPos;
	public GameObject mouseObj;
	public GameObject aimObj;
	
	public float startMoveDelay = 1f;
	public float moveTime = 1f;
	public float loopDelay = 1f;
	

	void OnEnable()
	{

		transform.localScale = Vector3.zero;
		mouseObj.SendMessage ("BackToOrigin");
		aimObj.SetActive (false);
		StartCoroutine (FingerAnimationLoop ());
	}
	
	IEnumerator FingerAnimationLoop()
	{
		while(true)
		{
			yield return new WaitForSeconds(startMoveDelay);
			aimObj.SetActive(false);
			mouseObj.SendMessage ("BackToOrigin");
			// Rescale is started rather than yielded, so the grow runs alongside the first Move.
			StartCoroutine (Rescale ());
			yield return Move(startPos , mousePos);
			mouseObj.SendMessage ("Move");
			aimObj.SetActive (true);
			yield return Move(mousePos, endPos);
			yield return new WaitForSeconds(loopDelay);
		}
	}

	IEnumerator Move(Vector3 fromPos, Vector3 toPos)
	{
		// With moveTime 1 and smoothDeltaTime 0.02, frames is 50 and step is 0.02. Because t
		// starts at -step, the first pass evaluates the curve at 0, and the <= bound gives 51
		// passes ending near 1.
		int frames = (int)(moveTime/Time.smoothDeltaTime);
		float step = 1f/frames;
		float t = -step;
		for(int i = 0; i <= frames; i++)
		{
			t += step;
			transform.localPosition = Vector3.Lerp (fromPos, toPos, moveCurve.Evaluate(t));
			yield return new WaitForEndOfFrame();
		}
		// Snaps to the exact target so accumulated float steps leave no small offset.
		transform.localPosition = toPos;
	}

	IEnumerator Rescale()
	{
		int frames = (int)(scaleTime/Time.smoothDeltaTime);
		float step = 1f/frames;
		float t = -step;
		for(int i = 0; i <= frames; i++)
		{
			t += step;
			transform.localScale = Vector3.one * Mathf.Lerp (sizeFromTo.x, sizeFromTo.y, scaleCurve.Evaluate(t));
			yield return new WaitForEndOfFrame();
		}
		transform.localScale = Vector3.one * sizeFromTo.y;
	}
}
