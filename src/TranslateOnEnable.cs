using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// When enabled with moveOnStart set, waits delayBeforeMove and then repeats forever: moves from
/// fromPos to toPos, waits timeBeforeNextMove, and sends "OnEnable" to aimingObj. A "BackToOrigin"
/// message puts the object back at fromPos.
/// </summary>
public class TranslateOnEnable : MonoBehaviour {
	public AnimationCurve moveCurve;
	public Vector3 fromPos;
	public Vector3 toPos;
	public GameObject aimingObj;
	
	
	public float moveTime = 0.5f;
	public float delayBeforeMove = 0.5f;
	public float timeBeforeNextMove = 2f;
	public bool moveOnStart = false;
	
	void OnEnable()
	{
		if (moveOnStart) {
			StartCoroutine (MoveLoop());
		}
	}
	
	IEnumerator MoveLoop()
	{
		yield return new WaitForSeconds (delayBeforeMove);
		while(true)
		{
			// Each pass interpolates from fromPos regardless of where the object currently is, so
			// the motion restarts from the same point.
			yield return Move();
			yield return new WaitForSeconds(timeBeforeNextMove);
			// Calls aimingObj's OnEnable by name without toggling the object, so whatever runs on
			// enable there runs again.
			aimingObj.SendMessage("OnEnable");
		}
	}
	
	IEnumerator Move()
	{
		int frames = (int)(moveTime/Time.smoothDeltaTime);
		float step = 1f/frames;
		float t = -step;
		for(int i = 0; i <= frames; i++)
		{
			t += step;
			transform.localPosition = Vector3.Lerp(fromPos, toPos, moveCurve.Evaluate(t));
			yield return new WaitForEndOfFrame();
		}
		transform.localPosition = toPos;
	}
	
	void BackToOrigin()
	{
		transform.localPosition = fromPos;
	}
}
