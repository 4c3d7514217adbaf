/*
 * Animates the summon pattern. Grow scales it uniformly from fromToSize.x to fromToSize.y,
 * MoveToPos slides it from fromPos to toPos in world space, and Shrink reverses the size and then
 * destroys the object. Each runs the same curve-shaped per-frame loop with t from 0 to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelteviaLightingSummonPattern : MonoBehaviour {

    public AnimationCurve moveCurve;
    public float moveTime=1f;
    public Vector3 fromPos;
    public Vector3 toPos;

    public AnimationCurve growCurve;
    public float growTime=1f;
    public Vector2 fromToSize;

	void Grow () {
        StartCoroutine(SizeLerp(fromToSize.x,fromToSize.y,growTime));
	}
	


    IEnumerator Shrink(){
        // Yielding the nested enumerator runs the whole shrink inside this coroutine before the
        // destroy.
        yield return SizeLerp(fromToSize.y, fromToSize.x, growTime);
        Destroy(this.gameObject);
    }

    IEnumerator SizeLerp(float fromSize,float toSize,float lerpTime){
        int frames = (int)(lerpTime / Time.smoothDeltaTime);
        float step = 1f / frames;
        float t = -step;

        for (int i = 0; i <= frames;i++){
            t += step;
            // growCurve shapes both directions, because Shrink only swaps the endpoints.
            transform.localScale = Vector3.one*Mathf.Lerp(fromSize,toSize,growCurve.Evaluate(t));
            yield return new WaitForEndOfFrame();
        }
    }


    IEnumerator MoveToPos(){
        int frames = (int)(moveTime / Time.smoothDeltaTime);
        float step = 1f / frames;
        float t = -step;

        for (int i = 0; i <= frames;i++){
            t += step;
            // Absolute positions are used, so the move starts at fromPos wherever the object was.
            transform.position = Vector3.Lerp(fromPos,toPos,moveCurve.Evaluate(t));
            yield return new WaitForEndOfFrame();
        }
    }
}
