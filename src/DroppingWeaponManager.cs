/*
 * Singleton that shows an aiming marker and moves it to the mouse each frame after AimingOn, until
 * AimingOff hides it.
 */
using UnityEngine;

public class DroppingWeaponManager : MonoBehaviour {

    public static DroppingWeaponManager _instance;
    public GameObject aimingUI;
    private bool followMouse;

    void Start () {
        _instance = this;
    }

    public void Update () {
        if (followMouse) {
            // Depth 1 places the marker one unit in front of the UI camera.
            aimingUI.transform.position = SceneReferenceManager._instance.UICam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1f));
        }
    }

    public void AimingOn () {
        followMouse = true;
        aimingUI.SetActive(true);
    }

    public void AimingOff () {
        followMouse = false;
        aimingUI.SetActive(false);
    }

}
