/*
 * Spins the object about z by speed degrees each frame, so its rate depends on frame rate; angle
 * wraps to stay below 360.
 */
using UnityEngine;

public class blackholeRotate : MonoBehaviour {

    public float angle;
    public float speed = 10f;
    private Vector3 rot = Vector3.zero;

	void Start () {
	
	}
	
	void Update () {
	    angle += speed;
        if (angle >= 360f) angle -= 360f;
        rot.z = angle;
        transform.rotation = Quaternion.Euler(rot);
	}
}
