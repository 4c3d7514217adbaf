using UnityEngine;

/// <summary>
/// Arms the switched weapon, explodes dropped bombs and sends Seltevia out.
/// </summary>
public class BulletFirer : MonoBehaviour {

    public static BulletFirer _instance;
    public GameObject[] weapons;
    public int bombDamage = 50;
    public int bombParticleCount = 30;
    public SELTEVIAAttack selteviaSpawner;

	void Start () {
        _instance = this;
	}

    public void SwitchWeapon (int weaponIndex) {
        for (int i = 0; i < weapons.Length; i++) {
            weapons[i].SetActive(i == weaponIndex);
        }
        weapons[weaponIndex].SendMessage("WeaponActivate", SendMessageOptions.DontRequireReceiver);
    }

    public void DropBomb (Vector3 dropPos, GameObject bombBody) {
        HitParticle._instance.Emit(dropPos, bombParticleCount);
        SelteviaGoController._instance.damageBoss(bombDamage);
        ScoreCounter._instance.partBreakScore += bombDamage;
        Destroy(bombBody);
    }

    /// <summary>
    /// Seltevia waits as a child of the spawner, so moving the spawner places it.
    /// </summary>
    public void SpawnSeltevia (Vector3 spawnPos) {
        selteviaSpawner.transform.position = spawnPos;
        selteviaSpawner.SendMessage("SpawnSeltevia");
    }
}
