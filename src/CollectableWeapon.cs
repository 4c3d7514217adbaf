/*
 * Slides a spawned collectable from where it stands to a target set by SetupTargetPos, then
 * enables its sphere collider; a click destroys it.
 */
using UnityEngine;

public class CollectableWeapon : MonoBehaviour {

    private bool isMoving;
    private float t;
    private Vector3 fromPos = Vector3.zero;
    private Vector3 toPos = Vector3.zero;
    public int weaponId;

    public void SetupTargetPos (Vector3 toPosition) {
        fromPos = transform.position;
        toPos = toPosition;
        isMoving = true;
    }

    void Update () {
        if (isMoving) {
            // At half-speed progress, t reaches 1 after about two seconds of frames.
            t += Time.deltaTime * 0.5f;
            transform.position = Vector3.Slerp(fromPos, toPos, t);

            if (t > 1f) {
                isMoving = false;
                transform.GetComponent<SphereCollider>().enabled = true;
            }
        }
    }

    void OnMouseDown () {
        Destroy (gameObject);
    }

}
