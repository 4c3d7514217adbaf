using UnityEngine;

/// <summary>
/// Receives the boss's clap attack by name; the clap lands on the player.
/// </summary>
public class BossAttacker : MonoBehaviour {

    void ClapsAttack () {
        HitEffectControl._instance.HitEffect();
    }
}
