/*
 * Instantiates a random collectable prefab near the origin, gives it a wider random target to
 * slide to, and tracks it in a list. Start sets the singleton and creates that list, so it must
 * run before Spawn or RemoveFromList.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectableWeaponSpawner : MonoBehaviour {

    public static CollectableWeaponSpawner _instance;
    public GameObject[] collectableWeaponPrefab;
    private List <GameObject> spawnedWeapon;
    private float counter;
    public bool isActivate;
    private int maxAmount = 3;
    private float waitTime = 5f;

	void Start () {
        _instance = this;
        spawnedWeapon = new List <GameObject>();
	}

    public void Spawn () {
        
        int rand = Random.Range(0, collectableWeaponPrefab.Length);
        GameObject weapon = Instantiate(collectableWeaponPrefab[rand], GetRandomSpawnPos(), Quaternion.identity);
        weapon.GetComponent<CollectableWeapon>().SetupTargetPos(GetRandomToPos());
        spawnedWeapon.Add(weapon);
    }

    public void RemoveFromList (GameObject obj) {
        spawnedWeapon.Remove(obj);
    }

    Vector3 GetRandomSpawnPos () {
        Vector3 ret = Vector3.zero;
        // Independent random angles for x and y give a point inside a 1.2 by 0.6 box, not on an
        // ellipse.
        ret.x = Mathf.Sin(Random.Range(0f, 360f) * Mathf.Deg2Rad) * 0.6f;
        ret.y = Mathf.Cos(Random.Range(0f, 360f) * Mathf.Deg2Rad) * 0.3f;
        return ret;
    }

    Vector3 GetRandomToPos () {
        Vector3 ret = Vector3.zero;
        // The target box reaches ±1.5 in x and ±1 in y, wider than the spawn area, and z is pulled
        // slightly negative.
        ret.x = Mathf.Sin(Random.Range(0f, 360f) * Mathf.Deg2Rad) * 1.5f;
        ret.y = Mathf.Cos(Random.Range(0f, 360f) * Mathf.Deg2Rad) * 1f;
        ret.z = Random.Range(-0.1f, -0.5f);
        return ret;
    }

}
