using UnityEngine;

/// <summary>
/// Contains no behaviour.
/// </summary>
public class AttackHelper : MonoBehaviour {


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
