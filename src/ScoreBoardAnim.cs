/*
 * Reveals the end-of-game score board one row at a time: time, parts, hit penalty and total. Each
 * row shows its title, waits nextScoreWait, counts its value up from zero, then pauses twice that
 * long. All values come from ScoreCounter, and the sequence ends by asking EndEventController to
 * show the buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ScoreBoardAnim : MonoBehaviour {
	public TextMesh title_time;
	public TextMesh time_left;
	public TextMesh score_time;
	public TextMesh title_part;
	public TextMesh score_part;
	public TextMesh title_user;
	public TextMesh score_user;
	public TextMesh title_total;
	public TextMesh score_total;
	public AudioClip countScoreSound;
	public float scoreAddTime = 1.5f;
	public float nextScoreWait = 0.5f;
	
	
	IEnumerator StartScoreAnimation()
	{
		title_time.gameObject.SetActive (true);
		yield return new WaitForSeconds (nextScoreWait);
		// Rounds elapsed seconds, then splits them into minutes and seconds. For example, 125.6
		// becomes 126, which is 2 minutes 6 seconds, shown as "02:06".
		float timePassed = Mathf.Round (ScoreCounter._instance.timeCounter);
		int minutes = (int)timePassed / 60;
		int time_second = (int)timePassed % 60;
		// Zero-padding applies only below 10, so 100 or more minutes shows three digits.
		if (minutes < 10) {
			time_left.text = "0"+minutes.ToString()+":";
		} else {
			time_left.text = minutes.ToString()+":";
		}
		if (time_second < 10) {
			time_left.text += "0"+time_second.ToString();
		} else {
			time_left.text += time_second.ToString();
		}
		time_left.gameObject.SetActive (true);
		
		
		yield return new WaitForSeconds (nextScoreWait);
		
		yield return AddScoreAnimation(score_time, ScoreCounter._instance.GetTimeScore ());
		yield return new WaitForSeconds (nextScoreWait*2);


		title_part.gameObject.SetActive (true);
		yield return new WaitForSeconds (nextScoreWait);
		
		yield return AddScoreAnimation(score_part, ScoreCounter._instance.partBreakScore);
		yield return new WaitForSeconds (nextScoreWait*2);

		title_user.gameObject.SetActive (true);
		yield return new WaitForSeconds (nextScoreWait);
		
		// Negated so the penalty reads as a loss; 300 is shown as -300.
		yield return AddScoreAnimation(score_user, -1f*ScoreCounter._instance.userGetHitScore);
		yield return new WaitForSeconds (nextScoreWait*2);
		
		
		title_total.gameObject.SetActive (true);
		yield return new WaitForSeconds (nextScoreWait);
		
		yield return AddScoreAnimation(score_total, ScoreCounter._instance.GetTotalScore());
		yield return new WaitForSeconds (nextScoreWait*2);


		EndEventController._instance.ShowButtonUI ();
		
	}
	
	IEnumerator AddScoreAnimation(TextMesh targetTextMesh, float toScore)
	{
		// Same frame estimate as the other animations: 1.5 seconds at 0.02 per frame gives 75
		// frames.
		int frames = (int)(scoreAddTime/Time.smoothDeltaTime);
		float step = 1f/frames;
		float t = -step;
		
		// The count sound plays once at the start of each row, not per frame.
		SceneReferenceManager._instance.sceneAudioPlayer.PlayOneShot (countScoreSound);
		for(int i = 0; i <= frames; i++)
		{
			t += step;
			targetTextMesh.text = Mathf.Round(toScore * t).ToString();	//set score
			yield return new WaitForEndOfFrame();
		}
		
		// Writes the exact rounded target so the final text does not depend on step error.
		targetTextMesh.text = Mathf.Round(toScore).ToString();
	}
	
	
	
}
