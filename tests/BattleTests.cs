/*
 * Drives the battle scene with simulated messages, presses and timed frames, then checks what
 * results: the boss entrance, hits on the player, weapon switching, bomb drops, collectable
 * weapons, the boss health bars and a debug key. Each test loads the scene afresh. Driver.Run
 * advances time and Driver.Step advances one frame. Because waits add up, every later assertion in
 * a test depends on the total time run before it.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    /// <summary>
    /// Counts files in the persistent data folder; taking it before and after a run turns a saved
    /// screenshot into a difference of one.
    /// </summary>
    static int Photos() => Directory.GetFiles(Application.persistentDataPath).Length;

    /// <summary>
    /// Looked up again on each read, so it always refers to the state machine of the scene most
    /// recently loaded.
    /// </summary>
    static PlayMakerFSM Fsm => Get<PlayMakerFSM>("BossFSM");

    [Fact]
    public void BossAppearsWithBlackHoleThenBodyThenTellsTheFsmAndTakesAPhoto()
    {
        Load(Scenes.Battle);
        int photos = Photos();
        Send("Boss", "BossAppear");
        Send("Music", "PlayBossMusic");
        Send("BossBody", "StartLookFollow");
        Assert.True(Get<AudioSource>("BossMusic").isPlaying);

        // Times add up: the sound and black hole are up at 1.6 s, the black hole still shows at
        // 3.4 s, and by 3.6 s it has been replaced by the first body text.
        Driver.Run(1.6f);
        Assert.True(Get<AudioSource>("BossInSound").isPlaying);
        Assert.True(Find("BlackHole").activeSelf);
        Driver.Run(1.8f);
        Assert.True(Find("BlackHole").activeSelf);
        Assert.False(Find("BodyText1").activeSelf);
        Driver.Run(0.2f);
        Assert.False(Find("BlackHole").activeSelf);
        Assert.True(Find("BodyText1").activeSelf);
        Driver.Run(1f);
        Assert.InRange(Get<ParticleSystem>("BodyText2").emission.rateOverTime.constant, 10f, 50f);

        Driver.Run(1.1f);
        Assert.True(Get<SkinnedMeshRenderer>("BodyMesh").enabled);
        Assert.True(Find("BodyTextExplode").activeSelf);
        // The state machine stays silent until the body has formed; its single "next" event lands
        // between 5.7 s and 7.7 s, and a photo is saved by 14.7 s.
        Assert.Empty(Fsm.events);
        Driver.Run(2f);
        Assert.Equal(new[] { "next" }, Fsm.events);
        Driver.Run(7f);
        Assert.Equal(photos + 1, Photos());

        Assert.NotEqual(0f, Get<blackholeRotate>("BlackHole").angle);
        // With the camera moved to (5, 0, -5), the body's yaw is expected between 150 and 179
        // degrees two seconds later.
        Find("ARCamera").transform.position = new Vector3(5, 0, -5);
        Driver.Run(2f);
        Assert.InRange(Find("BodyRotatePoint").transform.rotation.eulerAngles.y, 150f, 179f);
        Assert.Equal(new Vector3(-5, 4, 15).ToString(), Find("ARMirror").transform.position.ToString());
    }

    [Fact]
    public void FistAndClapHitsCrackTheScreenAndCountAPenaltyButNotTooSoon()
    {
        Load(Scenes.Battle);
        int vibrations = Handheld.vibrations;
        Send("BossAnimation", "RightFistAttack");
        Assert.True(Find("Glass").activeSelf && Find("RedScreen").activeSelf);
        Assert.NotNull(Get<MeshRenderer>("Glass").material.mainTexture);
        Assert.Equal(vibrations + 1, Handheld.vibrations);
        Assert.Equal(100f, ScoreCounter._instance.userGetHitScore);

        Driver.Run(0.2f);
        // A clap 0.2 s after the first hit is ignored completely, with no extra vibration and
        // still only one hit sound.
        Send("BossAnimation", "ClapsAttack");
        Assert.Equal(vibrations + 1, Handheld.vibrations);
        Assert.Single(Get<AudioSource>("HitSound").played);

        // By 1.2 s the crack has cleared; of the clap and left fist sent back to back only one
        // adds a vibration, and the penalty reaches 200 at 100 per counted hit.
        Driver.Run(1f);
        Assert.False(Find("Glass").activeSelf);
        Send("BossAnimation", "ClapsAttack");
        Assert.True(Find("Glass").activeSelf);
        Send("BossAnimation", "LeftFistAttack");
        Assert.Equal(vibrations + 2, Handheld.vibrations);
        Assert.Equal(200f, ScoreCounter._instance.userGetHitScore);

        Send("BossAnimation", "AnimationEnd");
        Assert.Equal(new[] { "AnimEnd" }, Fsm.events);
    }

    [Fact]
    public void WeaponSwitchArmsThePressedWeaponAndTheActiveOneIgnoresClicks()
    {
        Load(Scenes.Battle);
        var clicks = SceneReferenceManager._instance.sceneAudioPlayer.played;
        // Switch0 is armed at load, so clicking it plays no click sound.
        Click("Switch0");
        Assert.Empty(clicks);

        Click("Switch1");
        Assert.True(Find("Flame").activeSelf);
        Assert.False(Find("Gun").activeSelf);
        Assert.Single(clicks);
        // The armed switch sits at x -3, the others at -3.3, and its back is drawn at half alpha.
        Assert.Equal(-3.3f, Find("Switch0").transform.localPosition.x, 3);
        Assert.Equal(-3f, Find("Switch1").transform.localPosition.x, 3);
        Assert.Equal(0.5f, Get<WeaponSwitch>("Switch1").weaponBack.material.GetColor("_TintColor").a);
        Click("Switch1");
        Assert.Single(clicks);

        // After one second both flame volumes are still fading, so only ranges are checked.
        Driver.Run(1f);
        Assert.Equal("flame-loop", Get<AudioSource>("FlameLoop").played[0].name);
        Assert.InRange(Get<AudioSource>("FlameBurst").volume, 0.01f, 0.99f);
        Assert.InRange(Get<AudioSource>("FlameLoop").volume, 0.01f, 0.99f);
        Assert.NotEqual(0f, Find("FlameBody").transform.localPosition.z);

        Click("Switch2");
        Assert.True(Find("Cannon").activeSelf);
        Assert.False(Find("Flame").activeSelf);
        Assert.False(Get<AudioSource>("FlameLoop").isPlaying);
    }

    [Fact]
    public void BombDropHurtsTheBossWhereReleasedThenCoolsDown()
    {
        Load(Scenes.Battle);
        // Press returns whether the button took the press.
        Assert.True(Driver.Press(Find("BombButton")));
        Assert.True(Find("AimingUI").activeSelf);
        Driver.MovePointer(900, 500);
        // One frame lets the button follow the pointer to z -3, with the aiming UI at z -9.
        Driver.Step();
        Vector3 dropAt = Find("BombButton").transform.position;
        Assert.Equal(-3f, dropAt.z, 3);
        Assert.Equal(-9f, Find("AimingUI").transform.position.z, 3);

        Driver.Release(Find("BombButton"));
        Assert.False(Find("AimingUI").activeSelf);
        Assert.Equal(30, Get<ParticleSystem>("HitParticle").emitted);
        Assert.Equal(dropAt.ToString(), Find("HitParticle").transform.position.ToString());
        // A drop costs 100 of 350 health: the bar, 10 wide when full, shrinks to 250 / 350 × 10,
        // about 7.143, and the part break score gains 100.
        Assert.Equal(250f / 350f * 10f, Find("HealthBar").transform.localScale.x, 3);
        Assert.Equal(100f, ScoreCounter._instance.partBreakScore);
        Assert.NotNull(Find("BombBody(Clone)"));
        Driver.Step();
        Assert.Null(Find("BombBody(Clone)"));
        Assert.Equal(new Vector3(3, -1, 5).ToString(), Find("BombButton").transform.localPosition.ToString());

        // During cooldown a press opens no aiming UI while the ring fader is between 0.5 and 1;
        // 3.1 s later presses work again.
        Driver.Press(Find("BombButton"));
        Assert.False(Find("AimingUI").activeSelf);
        Assert.InRange(Get<MeshRenderer>("BombRing").material.GetFloat("_fader"), 0.5f, 1f);
        Driver.Run(3.1f);
        Driver.Press(Find("BombButton"));
        Assert.True(Find("AimingUI").activeSelf);
    }

    [Fact]
    public void CollectableWeaponsFlyToASpotThenAClickCollectsOne()
    {
        Load(Scenes.Battle);
        Get<CollectableWeaponSpawner>("WeaponSpawner").Spawn();
        GameObject weapon = Find("CollectableGun(Clone)");
        Assert.True(weapon.activeSelf);
        Vector3 from = weapon.transform.position;
        // The new clone refuses presses while it is still flying.
        Assert.False(Driver.Press(weapon));

        Driver.Run(2.2f);
        Assert.NotEqual(from.ToString(), weapon.transform.position.ToString());
        Assert.InRange(weapon.transform.position.z, -0.5f, -0.1f);
        Assert.True(Driver.Press(weapon));
        Driver.Step();
        Assert.Null(Find("CollectableGun(Clone)"));
        // The clone is removed, but the object named without the (Clone) suffix remains.
        Assert.NotNull(Find("CollectableGun"));
    }

    [Fact]
    public void BossHealthBarAndLagBarFollowDamageAndZeroTellsTheFsm()
    {
        Load(Scenes.Battle);
        SelteviaGoController game = SelteviaGoController._instance;
        Transform bar = Find("HealthBar").transform, lag = Find("HealthBarLag").transform;
        Assert.Equal(10f, bar.localScale.x, 3);
        Assert.Equal(0f, lag.localScale.x, 3);

        // 70 damage leaves 280 of 350 health, so the bar is 280 / 350 × 10 = 8 wide and the lag
        // bar covers the lost 2, placed at x 3.
        game.damageBoss(70);
        Assert.Equal(8f, bar.localScale.x, 3);
        Assert.Equal(2f, lag.localScale.x, 3);
        Assert.Equal(3f, lag.position.x, 3);
        // The lag bar holds its width for half a second, then shrinks, and has zero width by 3 s.
        Driver.Run(0.5f);
        Assert.Equal(2f, lag.localScale.x, 3);
        Driver.Run(0.5f);
        Assert.InRange(lag.localScale.x, 1f, 1.99f);
        Driver.Run(2f);
        Assert.Equal(0f, lag.localScale.x, 3);
        Assert.Empty(Fsm.events);

        // Overkill clamps the bar at zero, sets the first bool variable and sends "interrupt"
        // once.
        game.damageBoss(300);
        Assert.Equal(0f, bar.localScale.x, 3);
        Assert.True(Fsm.FsmVariables.BoolVariables[0].Value);
        Assert.Equal(new[] { "interrupt" }, Fsm.events);
    }

    [Fact]
    public void DebugKeySendsItsEventToTheFsm()
    {
        Load(Scenes.Battle);
        Driver.PressKey(KeyCode.Q);
        Assert.Equal(new[] { "next" }, Fsm.events);
        // A further frame adds no second event.
        Driver.Step();
        Assert.Single(Fsm.events);
    }
}
