using UnityEngine;

/// <summary>
/// One of the boss's fists; its attack lands on the player.
/// </summary>
public class HandCircleControl : MonoBehaviour {

    public void FistAttack () {
        HitEffectControl._instance.HitEffect();
    }
}
