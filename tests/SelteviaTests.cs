/*
 * Follows Seltevia from marker detection, through summoning into the weapon icon, and from the
 * icon into a full attack and exit. Tests send tracking, animation-event and game messages by name
 * and run timed frames between them. The animation events are sent by hand, so each test decides
 * exactly when each stage ends.
 */
using UnityEngine;
using Xunit;

public class SelteviaTests : GameTest
{
    /// <summary>
    /// Runs the marker-found and fly-up stages with the same waits the first test checks, leaving
    /// the weapon icon armed.
    /// </summary>
    static void Summon()
    {
        Send("MarkerTarget", "OnTrackingFound");
        Driver.Run(4.1f);
        Send("SummonSeltevia", "FlyUp");
        Driver.Run(1.6f);
    }

    [Fact]
    public void MarkerFoundSummonsSelteviaIntoTheWeaponIconAndLostParksTheCamera()
    {
        Load(Scenes.Battle);
        // Finding the marker hides the off-screen hint; Seltevia is still below its rest height at
        // 2 s, and by 4.1 s it is at local y 0 with its wings opening.
        Send("MarkerTarget", "OnTrackingFound");
        Assert.True(SelteviaGoController._instance.isTagFound);
        Assert.False(Find("OutScreenHint").activeSelf);
        Driver.Run(2f);
        Assert.InRange(Find("SummonSeltevia").transform.localPosition.y, -0.99f, -0.01f);
        Driver.Run(2.1f);
        Assert.Equal(0f, Find("SummonSeltevia").transform.localPosition.y, 3);
        Assert.Equal("02 Open Wing", Get<Animator>("SummonSeltevia").state);
        Assert.True(Get<UIAnimationLerp>("SelteviaWeapon").isIn);

        Send("SummonSeltevia", "FlyUp");
        Driver.Run(1.6f);
        Assert.Equal(Find("SelteviaFlyTarget").transform.position.ToString(), Find("SummonRotater").transform.position.ToString());
        Assert.True(Get<SelteviaWeapon>("SelteviaWeapon").canSummon);
        Assert.Equal("seltevia", Get<MeshRenderer>("SelteviaIcon").material.mainTexture.name);
        Assert.True(Find("BecomeWeaponParticle").activeSelf);
        // The summoned model is removed 2.1 s after reaching the fly target.
        Driver.Run(2.1f);
        Assert.Null(Find("SummonSeltevia"));

        Send("MarkerTarget", "OnTrackingFound");
        // Losing the marker parks the camera at (0, 50, 0) and shows the hint again.
        Send("MarkerTarget", "OnTrackingLost");
        Assert.Equal(new Vector3(0, 50, 0).ToString(), Find("ARCamera").transform.position.ToString());
        Assert.False(SelteviaGoController._instance.isTagFound);
        Assert.True(Find("OutScreenHint").activeSelf);
    }

    [Fact]
    public void ArmedIconSendsSelteviaOnlyAfterGameStartWithTheMarkerFound()
    {
        Load(Scenes.Battle);
        Summon();
        // The armed icon is ignored before GameStart, and also after it while the marker is lost.
        Click("SelteviaWeapon");
        Assert.False(Find("Seltevia").activeSelf);
        Send("GameController", "GameStart");
        Send("MarkerTarget", "OnTrackingLost");
        Click("SelteviaWeapon");
        Assert.False(Find("Seltevia").activeSelf);

        Send("MarkerTarget", "OnTrackingFound");
        Click("SelteviaWeapon");
        GameObject seltevia = Find("Seltevia");
        Assert.True(seltevia.activeSelf);
        // Once sent out, Seltevia has no parent and the icon's collider is turned off.
        Assert.Null(seltevia.transform.parent);
        Assert.True(SelteviaGoController._instance.isSelteviaSummoned);
        Assert.False(Get<BoxCollider>("SelteviaWeapon").enabled);

        // After 8 s of flight it has stopped at the attack position, and the icon has been
        // destroyed.
        Driver.Run(8f);
        Assert.Equal(Find("AttackPosition").transform.position.ToString(), seltevia.transform.position.ToString());
        Assert.Equal("05 Fly Stop", Get<Animator>("Seltevia").state);
        Assert.Null(Find("SelteviaWeapon"));

        Send("Seltevia", "FlyStopEnd");
        Driver.Run(1f);
        Assert.True(Find("LaserPattern").activeSelf);
        Send("Seltevia", "ToAttackPoseEnd");
        Driver.Run(1.5f);
        Assert.True(Find("Beam").activeSelf);
        Driver.Run(5.5f);
        Assert.False(Find("Beam").activeSelf);
        Assert.True(Find("BurstNova").activeSelf);
        Assert.Null(Find("LaserPattern"));
        // The beam costs 150 of 350 health, which leaves the bar at 200 / 350 × 10, about 5.714.
        Assert.Equal(200f / 350f * 10f, Find("HealthBar").transform.localScale.x, 3);
        Driver.Run(0.5f);
        Assert.Equal("08 End Attack Pose", Get<Animator>("Seltevia").state);

        Send("Seltevia", "EndAttackPoseEnd");
        Driver.Run(3f);
        Assert.Equal("12 Attack Fist", Get<Animator>("Seltevia").state);
        Send("Seltevia", "LeftPunch");
        Assert.NotNull(Find("SelteviaBullet(Clone)"));
        Send("Seltevia", "RandomAttackingEnd");
        Assert.Equal("06 Attack Body Loop", Get<Animator>("Seltevia").state);

        // The remaining 200 damage empties the bar; after BossDead, one frame switches Seltevia to
        // its exit state.
        SelteviaGoController._instance.damageBoss(200);
        Send("GameController", "BossDead");
        Driver.Step();
        Assert.Equal("09 Exit", Get<Animator>("Seltevia").state);
        float y = seltevia.transform.position.y;
        Send("Seltevia", "ExitFly");
        // ExitFly lifts it exactly 5 units within 1.1 s.
        Driver.Run(1.1f);
        Assert.Equal(y + 5f, seltevia.transform.position.y, 3);
    }
}
