/*
 * Fades this mesh's _TintColor in over one second, holds for four seconds and fades it out. It
 * waits two more seconds if SelteviaGoController reports a summon, then asks EndEventController to
 * show the score board.
 */
using UnityEngine;
using System.Collections;

public class VictoryTextAnim : MonoBehaviour {
	public Color noColor;
	public Color originColor;
	private Material _mat;
	
	IEnumerator Start()
	{
		// Takes this renderer's own material instance, so the fade does not change other objects.
		_mat = gameObject.GetComponent<MeshRenderer> ().material;
		originColor = _mat.GetColor ("_TintColor");
		// Sets the color to noColor before the first fade, so the text is hidden until it fades
		// in.
		_mat.SetColor ("_TintColor", noColor);
		yield return TextFade (noColor, originColor, 1f);
		yield return new WaitForSeconds (4f);
		yield return TextFade (originColor, noColor, 1f);
		if (SelteviaGoController._instance.isSelteviaSummoned) {
			yield return new WaitForSeconds(2f);
		}

		EndEventController._instance.ShowScoreBoard ();
	}
	
	IEnumerator TextFade(Color fromColor, Color toColor, float fadeTime){
		int frames = (int)(fadeTime/Time.smoothDeltaTime);
		float step = 1f/frames;
		float t = -step;
		for(int i = 0; i <= frames; i++)
		{
			t += step;
			_mat.SetColor ("_TintColor", Color.Lerp(fromColor, toColor, t));
			yield return new WaitForEndOfFrame ();
		}
	}
	
}
