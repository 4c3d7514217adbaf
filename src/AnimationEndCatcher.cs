/*
 * Relays calls received by method name: AnimationEnd sends the configured event (default
 * "AnimEnd") to the PlayMaker FSM, the fist methods fire the right or left hand control, and
 * ClapsAttack is forwarded to the boss attacker by SendMessage.
 */
using UnityEngine;

public class AnimationEndCatcher : MonoBehaviour {

    public PlayMakerFSM _fsm;
    public GameObject _bossAttacker;
    public string sendEventName = "AnimEnd";

    public HandCircleControl fistR;
    public HandCircleControl fistL;


	public void AnimationEnd () {
        _fsm.SendEvent(sendEventName);
	}

    private void RightFistAttack(){
        fistR.FistAttack();
        Debug.Log("RightAttack");
    }

    private void LeftFistAttack(){
        fistL.FistAttack();
    }

    private void ClapsAttack(){
        _bossAttacker.SendMessage("ClapsAttack");
    }
}
