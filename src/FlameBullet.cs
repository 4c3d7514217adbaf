/*
 * WeaponActivate starts a burst sound that cross-fades into a loop over about two seconds. Update
 * keeps sweeping the bullet body along z and resets it after each sweep.
 */
using UnityEngine;
using System.Collections;

public class FlameBullet : MonoBehaviour {

    public AudioSource flameBurst;
    public AudioSource flameLoop;
    public AudioClip flameLoopClip;

    public Transform bulletBody;
    public BoxCollider _collider;
    public Rigidbody _rigid;
    public Vector2 fromToZ;
    private Vector3 tempPos;
    private float t;


    private bool lastIsHit; 

    void WeaponActivate () {
        flameLoop.volume = 0f;
        flameBurst.volume = 1f;
        flameBurst.Play();
        flameLoop.clip = flameLoopClip;
        flameLoop.Play();
        StartCoroutine(SoundCrossFade());
        tempPos = Vector3.zero;
        _collider.enabled = true;
        t = 0f;
    }

    IEnumerator SoundCrossFade () {
        // At 60 fps, 2 / 0.0167 gives 120 frames with a step of 0.0083. Starting t one step below
        // zero makes the fade run exactly from 0 to 1.
        int frames = (int)(2f / Time.smoothDeltaTime);
        float step = 1f / frames;
        float t = -step;
        for (int i = 0; i <= frames; i++) {
            t += step;
            flameBurst.volume = 1f - t;
            flameLoop.volume = t;
            yield return new WaitForEndOfFrame();
        }
    }

	void Update () {

        // At three per second, each z sweep takes a third of a second. Then t wraps and the
        // collider, velocity and rotation reset.
        t += Time.deltaTime * 3f;
        tempPos.z = Mathf.Lerp(fromToZ.x, fromToZ.y, t);
        bulletBody.transform.localPosition = tempPos;

        if (t >= 1f) {
            t = 0f;
            _collider.enabled = true;
            _rigid.velocity = Vector3.zero;
            bulletBody.transform.localRotation = Quaternion.identity;
        }
	}

    void OnDisable () {
        flameBurst.Stop();
        flameLoop.Stop();
    }
}
