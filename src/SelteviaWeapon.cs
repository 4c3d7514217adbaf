/*
 * Summon button that ActivateWeapon unlocks by showing its texture and brightening its back. One
 * click, once the game has started and a tag is found, spawns Seltevia and removes the button five
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class SelteviaWeapon : MonoBehaviour {

    public bool canSummon;
    public Texture2D weaponTexture;
    public MeshRenderer WeaponIcon;
    public MeshRenderer WeaponBack;
    public GameObject summonParticle;
    public Collider weaponButtonCollider;

	// Use this for initialization
	void Start () {
        WeaponIcon.material.SetFloat("_FogValue", 1f);
	}

    public void ActivateWeapon () {
        canSummon = true;

        WeaponIcon.material.mainTexture = weaponTexture;
        WeaponIcon.material.color = Color.white;

        Color newColor = WeaponBack.material.GetColor("_TintColor");
        newColor.a = 0.5f;
        WeaponBack.material.SetColor("_TintColor", newColor);
    }

    void OnMouseDown () {

        // Clicks before the start or before a tag is found are ignored and leave canSummon set.
        if (!SelteviaGoController._instance.isGameStart) return;
        if (!SelteviaGoController._instance.isTagFound) return;

        if (canSummon) {
            // Clearing canSummon and disabling the collider stop a second click from summoning
            // again during the five seconds before destruction.
            canSummon = false;
            SelteviaGoController._instance.isSelteviaSummoned = true;
            BulletFirer._instance.SpawnSeltevia(transform.position);
            summonParticle.SetActive(true);
            weaponButtonCollider.enabled = false;
            WeaponIcon.enabled = false;
            StartCoroutine(WaitAndKill());
        }
    }

    IEnumerator WaitAndKill () {
        yield return new WaitForSeconds(5f);
        Destroy (gameObject);
    }
}
