using UnityEngine;

/// <summary>
/// Seltevia's laser: StartCharge shows the beam and EndCharge hides it, both sent by name.
/// </summary>
public class LaserBeamControl : MonoBehaviour {

    public GameObject beam;

    void StartCharge () {
        beam.SetActive(true);
    }

    void EndCharge () {
        beam.SetActive(false);
    }
}
