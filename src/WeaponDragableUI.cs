/*
 * Drag-and-drop weapon button. Pressing it when ready makes the icon follow the mouse with aiming
 * on, and releasing drops a new weapon body there through BulletFirer. A coolTime cooldown then
 * dims it until it is ready again.
 */
using UnityEngine;

public class WeaponDragableUI : MonoBehaviour {

    public GameObject weaponBodyPrefab;
    public Texture2D outLineTexture;
    public Texture2D originalTexture;

    public MeshRenderer selfIcon;
    public MeshRenderer WeaponBack;
    public MeshRenderer WeaponRing;
    public bool isDragging;

    private Vector3 originalPos;
    private Vector3 newPos = Vector3.zero;
    private int status;     //0=ready, 1=target, 2=cooldown 
    public float coolTime = 3f;
    private float coolDownCounter = 1f;
    
	void Start () {
        originalPos = transform.localPosition;
	}

    void Update () {
        if (status == 1) {
            // Depth 7 keeps the dragged icon seven units in front of the UI camera.
            newPos = SceneReferenceManager._instance.UICam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 7f));
            transform.position = newPos;

        }
        else if (status == 2) {     //count down
            coolDownCounter -= Time.deltaTime;

            // The ring fader runs from 1 down to 0; with coolTime 3, after one second it reads
            // 2/3.
            WeaponRing.material.SetFloat("_fader", coolDownCounter / coolTime);
            if (coolDownCounter <= 0f) {
                EndCooldown();
            }
        }
    }


    void OnMouseDown () {
        if (status == 0) {
            DroppingWeaponManager._instance.AimingOn();
            status = 1;
        }
    }

    void OnMouseUp () {
        // Only a press that started a drag drops anything, so releases during cooldown do nothing.
        if (status == 1) {
            DroppingWeaponManager._instance.AimingOff();
            // The body is spawned at the icon's world position before the icon snaps back to
            // originalPos.
            BulletFirer._instance.DropBomb(transform.position, Instantiate(weaponBodyPrefab, transform.position, Quaternion.identity));
            transform.localPosition = originalPos;
            StartCooldown();
        }
    }

    void StartCooldown () {
        selfIcon.material.mainTexture = outLineTexture;

        Color newColor = WeaponBack.material.GetColor("_TintColor");
        newColor.a = 0.25f;
        WeaponBack.material.SetColor("_TintColor", newColor);
        coolDownCounter = coolTime;
        status = 2;
    }

    void EndCooldown () {
        selfIcon.material.mainTexture = originalTexture;

        Color newColor = WeaponBack.material.GetColor("_TintColor");
        newColor.a = 0.5f;
        WeaponBack.material.SetColor("_TintColor", newColor);
        WeaponRing.material.SetFloat("_fader", 0f);
        status = 0;
    }
}
