/*
 * Plays the summoned figure's entrance and turns it into a weapon. AppearFromPattern starts Update
 * sliding the local position from (0,-1,0) to the parent's origin along easeOut. It then opens the
 * wings and brings the weapon UI in if it was out. FlyUp reparents the figure through rotater onto
 * flyToTarget, and FlyToTarget draws it in while turning it toward the target. At the end the
 * weapon activates, a sound plays, and the object destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelteviaSummonAnimation : MonoBehaviour {

    private enum SelteviaSummonStatus{
        None,
        appearFromPattern,
        wingOpen
    }

    public Animator _animator;
    public Transform flyToTarget;
    private Vector3 fromPosition=new Vector3(0,-1,0);
    public AnimationCurve easeOut;

    private float updateT;

    private SelteviaSummonStatus status;

    public float flyUpAmount=2;
    public float flyUpTime=1;
    public Transform rotater;

    public float lookAtSpeed=1;
    public float flyToScreenTime=1.5f;

    public AnimationCurve flyingCurve;

    public GameObject becomeWeaponParticle;
    public GameObject selteviaWeaponObj;

    private bool isRecoveringUI=false;
    public UIAnimationLerp weaponUIAnimator;
    public AudioClip getWeaponSound;

	// Update is called once per frame
	void Update () {

        if(status==SelteviaSummonStatus.appearFromPattern){
            transform.localPosition = Vector3.Lerp(fromPosition, Vector3.zero, easeOut.Evaluate(updateT));
            // updateT grows half a unit per second and the phase ends at 2, so it lasts about four
            // seconds and easeOut is read from 0 to 2.
            updateT += (Time.deltaTime*0.5f);
            if(updateT>=2){
                status = SelteviaSummonStatus.wingOpen;
                _animator.Play("02 Open Wing");

                // isRecoveringUI records that this object brought the UI in; only then are the
                // meshes hidden and UIout sent after the flight.
                if (!weaponUIAnimator.isIn)
                {
                    weaponUIAnimator.gameObject.SendMessage("UIin");
                    isRecoveringUI = true;
                }
                
                updateT = 0;
            }
        }

	}

    private void AppearFromPattern(){
        status = SelteviaSummonStatus.appearFromPattern;
    }

    private void FlyUp(){


        // The chain becomes flyToTarget, rotater, this object, so driving rotater's local position
        // to zero pulls the figure onto the target.
        rotater.parent = flyToTarget;

        transform.parent = rotater;

        StartCoroutine(FlyToTarget());


        
    }

    IEnumerator FlyToTarget(){
        int frames = (int)(flyToScreenTime/Time.smoothDeltaTime);
        float step = 1f / frames;
        float t = -1f * step;
        Vector3 originalPos = rotater.localPosition;

        for (int i = 0; i <= frames;i++){
            t += step;
            // The position slerps from the saved start, so its path follows flyingCurve exactly.
            rotater.localPosition = Vector3.Slerp(originalPos,Vector3.zero,flyingCurve.Evaluate(t));

            Quaternion toRotation = Quaternion.LookRotation(flyToTarget.position - transform.position);
            // The rotation slerps from the current rotation each frame, so it reaches the target
            // sooner than the curve alone suggests.
            rotater.rotation = Quaternion.Slerp(rotater.rotation,toRotation,flyingCurve.Evaluate(t));
            yield return new WaitForEndOfFrame();

        }


        becomeWeaponParticle.SetActive(true);

        selteviaWeaponObj.SendMessage("ActivateWeapon");

        SceneReferenceManager._instance.sceneAudioPlayer.PlayOneShot(getWeaponSound);

        if (isRecoveringUI){
            // Hiding the meshes keeps the figure invisible during the 2 s wait before the object
            // is destroyed.
            SkinnedMeshRenderer[] skins = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < skins.Length;i++){
                skins[i].enabled = false;
            }

            yield return new WaitForSeconds(2f);

            // After the game has started the weapon UI is left shown.
            if (!SelteviaGoController._instance.isGameStart)
            {
                weaponUIAnimator.gameObject.SendMessage("UIout");
            }

        }


        Destroy(this.gameObject);

    }


    float customLerp(float fromValue,float toValue,float timeT){
        float minus = toValue - fromValue;
        return fromValue + timeT * minus;
    }
}
