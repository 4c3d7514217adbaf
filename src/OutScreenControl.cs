using UnityEngine;

/// <summary>
/// Follows the marker: found hides the out-of-screen hint, lost shows it again.
/// </summary>
public class OutScreenControl : MonoBehaviour {

    public GameObject outScreenHint;

    void SelteviaTrackingFound () {
        SelteviaGoController._instance.isTagFound = true;
        outScreenHint.SetActive(false);
    }

    void SelteviaTrackingLost () {
        SelteviaGoController._instance.isTagFound = false;
        outScreenHint.SetActive(true);
    }
}
