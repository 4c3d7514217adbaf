/*
 * While following is on, each late update turns the body pivot toward the look-at point around the
 * vertical axis only, clamped to a yaw window, at a roughly constant angular speed.
 * StartLookFollow and StopLookFollow switch this on and off. The rotation captured in Start is the
 * target of BackToOrigin, which eases back to it over about one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BodySmoothLookat : MonoBehaviour {

    bool isLooking;
    public Transform bodyRotatePoint;
    public Transform lookatPoint;

    Quaternion originRot;
    public Vector2 bodyRotRange=new Vector2(150,210);
    float angleToRot;
    public float lookSpeed=1;

    private Vector3 tempRot=Vector3.zero;
    
	void Start () {
        originRot = bodyRotatePoint.rotation;
	}
	
	void LateUpdate () {
		if(isLooking){
            // Only the yaw of the look direction is kept; x and z of tempRot stay zero, so the
            // pivot ends up with no pitch or roll.
            tempRot.y = Quaternion.LookRotation(lookatPoint.position-bodyRotatePoint.position).eulerAngles.y;
            // eulerAngles.y lies in 0..360, so with the default 150..210 window a target straight
            // ahead at 0 degrees is held at 150.
            if (tempRot.y<bodyRotRange.x){
                tempRot.y = bodyRotRange.x;
            }else if(tempRot.y>bodyRotRange.y){
                tempRot.y = bodyRotRange.y;
            }

            angleToRot = Quaternion.Angle(bodyRotatePoint.rotation,Quaternion.Euler(tempRot));
            // Dividing by the remaining angle turns the Lerp fraction into about lookSpeed degrees
            // per second: 30 degrees left, lookSpeed 1 and a 0.02 s frame turn it 0.02 degrees.
            bodyRotatePoint.rotation = Quaternion.Lerp(bodyRotatePoint.rotation, Quaternion.Euler(tempRot), lookSpeed*Time.deltaTime/angleToRot);
        }
	}

    public void StartLookFollow(){
        isLooking = true;
    }

    public void StopLookFollow(){
        isLooking = false;
    }

    IEnumerator BackToOrigin(){
        int frames = (int)(1/Time.smoothDeltaTime);
        float step = 1f / frames;
        float t=-step;
        Quaternion nowRot = bodyRotatePoint.rotation;

        for (int i = 0; i <= frames;i++){
            t +=step;
            bodyRotatePoint.rotation = Quaternion.Lerp(nowRot,originRot,t);
            yield return new WaitForEndOfFrame();
        }

    }
}
