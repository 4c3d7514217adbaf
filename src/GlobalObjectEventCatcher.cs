/*
 * Gives parameterless entry points that forward to the ScoreCounter and PhotoRecorder singletons,
 * so score timing and screenshot capture can be started or stopped through this component.
 */
using UnityEngine;

public class GlobalObjectEventCatcher : MonoBehaviour {
	public void ScoreTimeStartCounting()
	{
		ScoreCounter._instance.StartCounting ();
	}
	
	public void ScoreTimeEndCounting()
	{
		ScoreCounter._instance.EndCounting ();
	}
	
	public void PhotoRecorderStartShoot()
	{
		PhotoRecorder._instance.StartAutoScreenShot ();
	}
	
	public void PhotoRecorderEndShoot()
	{
		PhotoRecorder._instance.StopAutoScreenShot ();
	}

	public void RandomWaitPhoto()
	{
		// Sent as a message, so any component on the recorder's GameObject with a method of this
		// name receives it.
		PhotoRecorder._instance.gameObject.SendMessage ("RandomWaitPhoto");
	}
}
