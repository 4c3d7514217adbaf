/*
 * Weapon selector button. Clicking it while it is off tells BulletFirer to switch to weaponIndex,
 * brightens it, restores its position and sends WeaponOff to the other two, which dim and slide
 * 0.3 units left.
 */
using UnityEngine;

public class WeaponSwitch : MonoBehaviour {

    public int weaponIndex;
    public MeshRenderer weaponBack;
    public AudioClip clickSound;
    public MeshRenderer weaponIcon;
    public Texture2D onTexture;
    public Texture2D offTexture;
    public GameObject otherWeapon1;
    public GameObject otherWeapon2;
    public bool activeOnStart;

    private Vector3 selfPos;
    private Vector3 bgPos;
    /// <summary>
    /// Starts true so that the WeaponOff call in Start is not skipped by its early return.
    /// </summary>
    private bool isOn = true;

	void Start () {
        // Records the resting positions that WeaponOn restores and WeaponOff offsets from.
        selfPos = transform.localPosition;
        bgPos = weaponBack.transform.localPosition;

        if (!activeOnStart) WeaponOff();
	}

    void OnMouseDown () {
        // Clicking the selected weapon does nothing, so no switch or click sound repeats.
        if (isOn) return;
        BulletFirer._instance.SwitchWeapon(weaponIndex);
        WeaponOn();
        otherWeapon1.SendMessage("WeaponOff");
        otherWeapon2.SendMessage("WeaponOff");

    }

    void WeaponOn () {
        Color newColor = weaponBack.material.GetColor("_TintColor");
        newColor.a = 0.5f;
        weaponBack.material.SetColor("_TintColor", newColor);
        isOn = true;
        SceneReferenceManager._instance.sceneAudioPlayer.PlayOneShot(clickSound);
        transform.localPosition = selfPos;
        weaponBack.transform.localPosition = bgPos;
    }

    void WeaponOff () {
        if (!isOn) return;
        isOn = false;
        Color newColor = weaponBack.material.GetColor("_TintColor");
        newColor.a = 0.2f;
        weaponBack.material.SetColor("_TintColor", newColor);
        transform.localPosition = new Vector3(selfPos.x - 0.3f, selfPos.y, selfPos.z);
        weaponBack.transform.localPosition = new Vector3(bgPos.x - 0.3f, bgPos.y, bgPos.z);
    }

}
