using UnityEngine;

public class ARCamObjFollower : MonoBehaviour {

    public Transform arCam;
    public Transform bossHead;
    private Vector3 pos;

    void Update(){
        // Mirrors the camera through the boss head: the result sits as far behind the head as the
        // camera is in front of it.
        pos = bossHead.position + bossHead.position - arCam.position;
        transform.position = pos;
    }
	
}
