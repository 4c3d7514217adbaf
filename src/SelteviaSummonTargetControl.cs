/*
 * Reacts to image-target tracking calls. The first find shows the summoned object and sends it
 * AppearFromPattern. Every find or loss is forwarded to the out-screen control, and a loss parks
 * arCamObj at (0,50,0) with no rotation.
 */
using UnityEngine;

public class SelteviaSummonTargetControl : MonoBehaviour {

    public OutScreenControl _outControl;
    public Transform arCamObj;
    public GameObject arous;
    bool canTrigger=true;

	void OnTrackingFound () {

        if (canTrigger)
        {
            canTrigger = false;
            arous.SetActive(true);
            arous.SendMessage("AppearFromPattern");
        }

        _outControl.gameObject.SendMessage("SelteviaTrackingFound");
	}

    void OnTrackingLost(){


        arCamObj.position = new Vector3(0,50,0);
        arCamObj.rotation = Quaternion.identity;
        _outControl.gameObject.SendMessage("SelteviaTrackingLost");
    }
}
