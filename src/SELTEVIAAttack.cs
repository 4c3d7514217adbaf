/*
 * The first mouse press on this object activates the Seltevia object and sends it Attack; later
 * presses do nothing.
 */
using UnityEngine;

public class SELTEVIAAttack : MonoBehaviour {

    public GameObject seltevia;
    bool canTrigger=true;

	void SpawnSeltevia () {
        seltevia.SetActive(true);
        seltevia.SendMessage("Attack");
	}

    void OnMouseDown(){
        if (canTrigger)
        {
            canTrigger = false;
            SpawnSeltevia();
        }

    }
}
