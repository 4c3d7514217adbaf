/*
 * Runs the victory sequence from Start. The attack body loop plays while the object flies down in
 * local y along flyDownCurve. Half a second later it cross-fades to the victory animation and,
 * after a random wait of 0 to 3 s, takes a screenshot. Pressing Q starts Flip, a full somersault
 * about the x axis around the hip point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelteviaVictory : MonoBehaviour {

    public Animator _anim;
    public AnimationCurve flyDownCurve;
    public Vector2 flyDownFromToPos;
    public float flyDownTime = 2f;
    public AnimationCurve flipCurve;
    public float flipTime=.5f;
    public float flipDist=.2f;
    public Transform hipPoint;

	// Use this for initialization
	void Start () {
        _anim.Play("06 Attack Body Loop");
        StartCoroutine(VictoryAnimation());
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Q)){
            StartCoroutine(Flip());
        }
	}

    IEnumerator VictoryAnimation(){
        // Yielding the nested enumerator waits for the whole descent before the pause.
        yield return FlyDown();
        yield return new WaitForSeconds(0.5f);
        _anim.CrossFade("10 Victory",0.3f);

        yield return new WaitForSeconds(Random.Range(0f,3f));



        PhotoRecorder._instance.ScreenShot();
    }

    IEnumerator FlyDown(){
        int frames = (int)(flyDownTime/Time.smoothDeltaTime);
        float step = 1f / frames;
        float t = -step;
        Vector3 tempPos = transform.localPosition;

        for (int i = 0; i <= frames;i++){
            t += step;
            // Only local y is driven, from flyDownFromToPos.x to .y; x and z keep their starting
            // values.
            tempPos.y = Mathf.Lerp(flyDownFromToPos.x,flyDownFromToPos.y,flyDownCurve.Evaluate(t));
            transform.localPosition = tempPos;
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator Flip(){
        int frames = (int)(flipTime / Time.smoothDeltaTime);
        float step = 1f / frames;
        float t = -step;

        // A temporary pivot at the hip, under the same parent, becomes this object's parent so
        // that rotating the pivot turns the body around the hip.
        GameObject tempObj = new GameObject("temp-rot-node");
        tempObj.transform.parent = transform.parent;
        tempObj.transform.position = hipPoint.position;
        tempObj.transform.localRotation = Quaternion.identity;

        transform.parent = tempObj.transform;

        Vector3 tempRot = Vector3.zero;
        Vector3 originalPos = tempObj.transform.localPosition;
        Vector3 addPos = Vector3.zero;

        float curveValue = 0;

        for (int i = 0; i <= frames;i++){
            t += step;
            curveValue = flipCurve.Evaluate(t);

            // x rotation sweeps 0 to 360 with the curve value.
            tempRot.x = Mathf.Lerp(0,360,curveValue);
            tempObj.transform.localRotation = Quaternion.Euler(tempRot);
            // y follows one full sine period, up then down and back to 0, and z a half period, out
            // and back, both scaled by flipDist; e.g. at curve value 0.25, y is flipDist and z
            // about 0.71 flipDist.
            addPos.y = Mathf.Sin((360 * curveValue) * Mathf.Deg2Rad) * flipDist;
            addPos.z = Mathf.Sin((180 * curveValue) * Mathf.Deg2Rad) * flipDist;
            tempObj.transform.localPosition = originalPos+addPos;
            yield return new WaitForEndOfFrame();
        }

        // The object goes back to its old parent before the pivot is destroyed, so the pivot's
        // destruction does not take the body with it.
        transform.parent = tempObj.transform.parent;

        Destroy(tempObj);

    }
}
