/*
 * Holds the boss health bar and publishes itself through a static instance set in Start, so other
 * scripts reach damageBoss and the state flags. Health maps onto the x scale of healthBarObj. A
 * second bar, healthBarMinusEffect, spans the health lost since the trail last caught up; after a
 * 0.6 s hold it shrinks toward the current edge. At zero health the FSM's first bool variable is
 * set and interrupt is sent. GameStart and BossDead only set their flags.
 */
using UnityEngine;

public class SelteviaGoController : MonoBehaviour {

    public static SelteviaGoController _instance;
    public bool isSelteviaSummoned;
    public bool isBossDead;
    public bool isTagFound;
    public bool isGameStart;


    public PlayMakerFSM bossFsm;
    public Transform healthBarObj;
    public Transform healthBarMinusEffect;
    public float fullHealthWidth=10;
    public int bossHealth=1000;

    private int nowHealth=1;

    bool minusEffectKey;
    float minusEffectCounter;
    Vector3 effectBarPos;
    float effectBarLastPos;
    float effectBarNowPos;
    Vector3 effectBarScale;

	void Start () {
        _instance = this;

        nowHealth = bossHealth;
        healthBarObj.transform.localScale = new Vector3((float)nowHealth/bossHealth*fullHealthWidth,1,1);

        // position.x plus localScale.x is taken as the bar's right edge; the trail starts there
        // with zero width.
        effectBarNowPos = healthBarObj.position.x + healthBarObj.localScale.x;
        effectBarLastPos = effectBarNowPos;

        effectBarPos = healthBarObj.position;
        effectBarPos.x = effectBarNowPos;
        effectBarScale = healthBarObj.localScale;
        effectBarScale.x = 0;

        healthBarMinusEffect.position = effectBarPos;
        healthBarMinusEffect.localScale = effectBarScale;

	}

    void Update(){
        if (minusEffectKey)
        {
            // The hold counts down first; only after it runs out does the trail start shrinking.
            if (minusEffectCounter <= 0)
            {
                // The trail's left edge recedes 1.5 units per second; e.g. a 1-unit gap closes
                // about 0.67 s after the hold ends.
                effectBarLastPos -= 1.5f*Time.deltaTime;

                if (effectBarLastPos <= effectBarNowPos)
                {
                    effectBarLastPos = effectBarNowPos;
                    effectBarScale.x = 0;
                    healthBarMinusEffect.localScale = effectBarScale;
                }
                else
                {
                    effectBarScale.x = effectBarLastPos - effectBarNowPos;
                    healthBarMinusEffect.localScale = effectBarScale;
                }
            }
            else
            {
                minusEffectCounter -= Time.deltaTime;
            }
        }
    }

    public void damageBoss(int dmgValue){
        // Health is reset to 0, not kept from going lower, so any hit after death sets the flag
        // and sends interrupt again.
        nowHealth -= dmgValue;
        if (nowHealth <= 0)
        {
            //Boss Die	

            bossFsm.FsmVariables.BoolVariables[0].Value = true;
            bossFsm.SendEvent("interrupt");


            nowHealth = 0;
        }
        // E.g. 900 of 1000 health with fullHealthWidth 10 gives an x scale of 9.
        healthBarObj.transform.localScale = new Vector3((float)nowHealth / bossHealth * fullHealthWidth, 1, 1);

        minusEffectKey = true;
        // Each hit restarts the 0.6 s hold, and effectBarLastPos stays where it was, so rapid hits
        // add up into one wider trail.
        minusEffectCounter = 0.6f;

        effectBarNowPos = healthBarObj.position.x + healthBarObj.localScale.x;
        effectBarPos.x = effectBarNowPos;
        healthBarMinusEffect.position = effectBarPos;

        effectBarScale.x = effectBarLastPos - effectBarNowPos;
        healthBarMinusEffect.localScale = effectBarScale;

    }

    public void BossExplode(){
        bossFsm.SendEvent("next");
    }


    public void GameStart(){
        isGameStart = true;
    }

    public void BossDead(){
        isBossDead = true;
    }
}
