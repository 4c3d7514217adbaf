using UnityEngine;
using System.Collections;

/// <summary>
/// The menu cover: FadeOut, sent by name, fades the tint alpha to 0, then hides the cover.
/// </summary>
public class CoverFader : MonoBehaviour {

    public float fadeTime = 1f;
    private Material _mat;

	void Start () {
        _mat = gameObject.GetComponent<MeshRenderer>().material;
	}

    IEnumerator FadeOut () {
        Color fromColor = _mat.GetColor("_TintColor");
        Color toColor = fromColor;
        toColor.a = 0f;
        int frames = (int)(fadeTime/Time.smoothDeltaTime);
        float step = 1f/frames;
        float t = -step;
        for (int i = 0; i <= frames; i++) {
            t += step;
            _mat.SetColor("_TintColor", Color.Lerp(fromColor, toColor, t));
            yield return new WaitForEndOfFrame();
        }
        gameObject.SetActive(false);
    }
}
