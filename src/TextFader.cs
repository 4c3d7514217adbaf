/*
 * Hides a TextMesh at start by storing its color in textColor and switching it to noColor. FadeIn
 * then blends back to the stored color over one second.
 */
using UnityEngine;
using System.Collections;





public class TextFader : MonoBehaviour {
	
	public Color noColor;
	public Color textColor;
	public TextMesh tMesh;

	
	// Use this for initialization
	void Start () {
		textColor = tMesh.color;
		tMesh.color = noColor;
	}
	
	void FadeIn () {
		StartCoroutine (TextFade(noColor, textColor, 1f));
	}
	

	/// <summary>
	/// Color.Lerp clamps t and nothing sets a final color, so the result depends on the last step
	/// reaching about 1.
	/// </summary>
	IEnumerator TextFade(Color fromColor, Color toColor, float fadeTime){
		int frames = (int)(fadeTime/Time.smoothDeltaTime);
		float step = 1f/frames;
		float t = -step;
		for(int i = 0; i <= frames; i++)
		{
			t += step;
			tMesh.color = Color.Lerp(fromColor, toColor, t);
			yield return new WaitForEndOfFrame ();
		}
	}
	
	
}
