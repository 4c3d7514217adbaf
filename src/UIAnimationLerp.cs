using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Slides a UI element between a hidden and a resting position. Start records the current position
/// as toPos, offsets it by moveAmount to get fromPos, and parks the element there. UIin plays the
/// curve forward and then plays uiSound. UIout plays the same curve backward.
/// </summary>
public class UIAnimationLerp : MonoBehaviour {
	
	public Vector3 moveAmount;
	private Vector3 fromPos;
	private Vector3 toPos;
	public float animationTime;
	public AnimationCurve moveCurve;
	public AudioClip uiSound;

	public bool isIn;
	
	void Start () {
		
		toPos = transform.localPosition;
		// For example, with the rest position at (0,0,0) and moveAmount (0,-5,0), the element
		// waits at (0,-5,0).
		fromPos = toPos + moveAmount;
		transform.localPosition = fromPos;
	}
	
	
	IEnumerator UIin()
	{
		// isIn is only set here; UIout does not reset it.
		isIn = true;
		int frames = (int)(animationTime/Time.smoothDeltaTime);
		float step = 1f/frames;
		float t = -step;
		for(int i = 0; i <= frames; i++)
		{
			t += step;
			transform.localPosition = customLerp(fromPos, toPos, moveCurve.Evaluate( t));
			yield return new WaitForEndOfFrame();
		}
		transform.localPosition = toPos;

		if (uiSound != null) {
			// Without a SceneReferenceManager, the clip plays at the world origin instead of
			// through the scene player.
			if(SceneReferenceManager._instance == null)
			{
				AudioSource.PlayClipAtPoint(uiSound, Vector3.zero);
			} else {
				SceneReferenceManager._instance.sceneAudioPlayer.PlayOneShot(uiSound);
			}
		}
	}
	
	IEnumerator UIout()
	{
		int frames = (int)(animationTime/Time.smoothDeltaTime);
		float step = 1f/frames;
		float t = -step;
		for(int i = 0; i <= frames; i++)
		{
			t += step;
			// Reading the curve at 1 - t mirrors UIin, so the slide out retraces the slide in.
			transform.localPosition = customLerp(fromPos, toPos, moveCurve.Evaluate(1-t));
			yield return new WaitForEndOfFrame();
		}
		transform.localPosition = fromPos;
	}
	
	Vector3 customLerp(Vector3 fromVec, Vector3 toVec, float t)
	{
		// Unclamped, so curve values outside 0 to 1 overshoot or undershoot the endpoints.
		return fromVec + (toVec - fromVec) * t;
	}
}
