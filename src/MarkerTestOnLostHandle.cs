using UnityEngine;

public class MarkerTestOnLostHandle : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
