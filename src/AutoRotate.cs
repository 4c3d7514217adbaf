using UnityEngine;


public class AutoRotate : MonoBehaviour {

    public float angle;
    public float speed=10;
    private Vector3 rot=Vector3.zero;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Speed is in degrees per frame, not per second, so the spin rate follows the frame rate.
        angle += speed;
        if(angle>=360){
            angle -= 360;
        }

        rot.z = angle;
        transform.rotation = Quaternion.Euler(rot);
	}
}
