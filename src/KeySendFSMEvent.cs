/*
 * On the frame the chosen key goes down, sends eventName to the PlayMaker FSM held in _fsm. The
 * attribute ensures a PlayMakerFSM exists on this object, but _fsm is assigned separately.
 */
using UnityEngine;

[RequireComponent(typeof(PlayMakerFSM))]
public class KeySendFSMEvent : MonoBehaviour {
	
	public PlayMakerFSM _fsm;
	public KeyCode key = KeyCode.Q;
	public string eventName = string.Empty;
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (key)) {
			
			_fsm.SendEvent( eventName );
		}
		
	}

}
