/*
 * Each frame mirrors the AR camera's position through the boss head.
 */
using UnityEngine;

public class ARCamObjFollower : MonoBehaviour {

    public Transform arCam;
    public Transform bossHead;

    void Update(){
        transform.position = bossHead.position + bossHead.position - arCam.position;
    }
	
}
