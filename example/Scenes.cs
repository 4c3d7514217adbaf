/*
 * Builds each scene in code and registers the builders with Driver under the scene names, so
 * loading a name runs its builder. Small helpers make named objects under a parent at a local
 * position with a set active state, add one component, and fill common fields such as a linear
 * 0-to-1 curve, named clips and textures, and tinted quads. The builders then wire components to
 * each other through public fields, often handing over objects that start inactive for the scripts
 * that hold them to switch on.
 */
using UnityEngine;

/// <summary>
/// The game's four scenes, built in code as the editor's scene files would hold them: every object
/// named, every component placed and its public fields set. Prefabs are objects kept inactive.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These names are the keys in Driver.scenes, and they are what Program and the Loading scene's
    /// loader pass to load a scene.
    /// </summary>
    public const string Menu = "Menu", Info = "Info", Loading = "Loading", Battle = "Battle";

    /// <summary>
    /// Program calls this before its first Load so that the four names resolve to their builders.
    /// </summary>
    public static void Register()
    {
        Driver.scenes[Menu] = BuildMenu;
        Driver.scenes[Info] = BuildInfo;
        Driver.scenes[Loading] = BuildLoading;
        Driver.scenes[Battle] = BuildBattle;
    }

    /// <summary>
    /// The parent is set before the local position, so the position is measured from the parent;
    /// the active state is set last, once the object is placed.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, Vector3 position = default)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = position;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The component goes onto an object whose active state Make has already set, so an inactive
    /// object gets its component while inactive.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true, Vector3 position = default) where T : Component, new() =>
        Make(name, parent, active, position).AddComponent<T>();

    /// <summary>
    /// Makes a new curve on each read, from 0 at time 0 to 1 at time 1; each curve field set in
    /// these scenes gets its own.
    /// </summary>
    static AnimationCurve Rise => AnimationCurve.Linear(0, 0, 1, 1);
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The clip takes the name of the source's object, so played clips can be told apart by name.
    /// </summary>
    static AudioSource Sound(string name, GameObject parent, bool active = true)
    {
        AudioSource source = Add<AudioSource>(name, parent, active);
        source.clip = Clip(name);
        return source;
    }
    static Texture2D Texture(string name) => new Texture2D { name = name };
    static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

    /// <summary>
    /// The tint goes into the material's _TintColor, the colour CoverFader reads and fades; an
    /// alpha of 0 makes a quad start invisible.
    /// </summary>
    static MeshRenderer Quad(string name, GameObject parent, Color tint, bool active = true, Vector3 position = default)
    {
        MeshRenderer quad = Add<MeshRenderer>(name, parent, active, position);
        quad.material.SetColor("_TintColor", tint);
        return quad;
    }

    /// <summary>
    /// Each sliding UI object moves by moveAmount over 0.5 seconds along the linear curve with the
    /// same slide sound; button adds a BoxCollider so presses can land on it.
    /// </summary>
    static UIAnimationLerp Slide(string name, GameObject parent, Vector3 moveAmount, Vector3 position = default, bool button = false)
    {
        UIAnimationLerp ui = Add<UIAnimationLerp>(name, parent, true, position);
        ui.moveAmount = moveAmount;
        ui.animationTime = 0.5f;
        ui.moveCurve = Rise;
        ui.uiSound = Clip("ui-slide");
        if (button) ui.gameObject.AddComponent<BoxCollider>();
        return ui;
    }

    static void BuildMenu()
    {
        // White and fully opaque. CoverFader reads this object's MeshRenderer material in Start,
        // so the fader must sit on the quad's own object.
        MeshRenderer cover = Quad("Cover", null, new Color(1, 1, 1, 1));
        cover.gameObject.AddComponent<CoverFader>();

        InfoMainMenu menu = Add<InfoMainMenu>("MainMenu");
        menu.coverTexture = cover.gameObject;
        // Both buttons sit under MainMenu and slide 3 down; start is at y -1, how-to-play at y -2.
        Slide("StartButton", menu.gameObject, V(0, -3, 0), V(0, -1, 0), true);
        Slide("HowToPlayButton", menu.gameObject, V(0, -3, 0), V(0, -2, 0), true);

        InfoHowToPlay howToPlay = Add<InfoHowToPlay>("HowToPlay");
        howToPlay.mainMenuObj = menu.gameObject;
        // Pages slides 6 to the right and holds both pages, which are listed in order in infoSets.
        GameObject pages = Slide("Pages", howToPlay.gameObject, V(6, 0, 0)).gameObject;
        GameObject page1 = Make("Page1", pages), page2 = Make("Page2", pages);
        howToPlay.infoSets = new[] { page1, page2 };
        Slide("NextButton", howToPlay.gameObject, V(0, -3, 0), V(2, -2, 0), true);
        Slide("BackButton", howToPlay.gameObject, V(0, -3, 0), V(-2, -2, 0), true);

        // Page 1 shows aiming: Aim grows in, Mouse moves to (1, 0, 0) toward Aim, and Finger moves
        // from (0, -1, 0) to that same point, growing from size 0 to 1.
        RescaleOnEnable aim = Add<RescaleOnEnable>("Aim", page1);
        aim.scaleCurve = Rise;
        aim.originScale = Vector3.one;
        TranslateOnEnable mouse = Add<TranslateOnEnable>("Mouse", page1);
        mouse.moveCurve = Rise;
        mouse.toPos = V(1, 0, 0);
        mouse.aimingObj = aim.gameObject;
        FingerAnimation finger = Add<FingerAnimation>("Finger", page1);
        finger.scaleCurve = finger.moveCurve = Rise;
        finger.sizeFromTo = new Vector2(0, 1);
        finger.startPos = V(0, -1, 0);
        finger.endPos = V(1, 0, 0);
        finger.mouseObj = mouse.gameObject;
        finger.aimObj = aim.gameObject;

        // BombAim sits at (1, 1, 0), the point BombIcon moves to; only BombIcon has moveOnStart
        // set.
        RescaleOnEnable bombAim = Add<RescaleOnEnable>("BombAim", page2, true, V(1, 1, 0));
        bombAim.scaleCurve = Rise;
        bombAim.originScale = Vector3.one;
        TranslateOnEnable bombIcon = Add<TranslateOnEnable>("BombIcon", page2);
        bombIcon.moveCurve = Rise;
        bombIcon.toPos = V(1, 1, 0);
        bombIcon.aimingObj = bombAim.gameObject;
        bombIcon.moveOnStart = true;
    }

    static void BuildInfo()
    {
        InfoSceneFlow flow = Add<InfoSceneFlow>("InfoFlow");
        // The two panels slide to opposite sides, one by -6 and the other by +6 in x.
        flow.uiAnimObjs = new[] { Slide("LeftPanel", null, V(-6, 0, 0)).gameObject, Slide("RightPanel", null, V(6, 0, 0)).gameObject };
        flow.text1 = Text("Text1");
        flow.text2 = Text("Text2");
    }

    /// <summary>
    /// Each text starts out showing its own name, and its TextFader holds white with alpha 0 as
    /// noColor.
    /// </summary>
    static GameObject Text(string name)
    {
        TextMesh text = Add<TextMesh>(name);
        text.text = name;
        TextFader fader = text.gameObject.AddComponent<TextFader>();
        fader.tMesh = text;
        fader.noColor = new Color(1, 1, 1, 0);
        return text.gameObject;
    }

    static void BuildLoading()
    {
        // The loading scene holds only a loader pointed at the battle scene.
        Add<LoadMainScene>("Loader").loadSceneName = Battle;
    }

    static void BuildBattle()
    {
        PlayMakerFSM fsm = Add<PlayMakerFSM>("BossFSM");
        // Wired to send the event named next to the boss FSM.
        KeySendFSMEvent debugKey = fsm.gameObject.AddComponent<KeySendFSMEvent>();
        debugKey._fsm = fsm;
        debugKey.eventName = "next";

        // UI controls are parented to this camera below, so their positions are local to it.
        Camera uiCam = Add<Camera>("UICamera", null, true, V(0, 0, -10));
        // A bare transform handed to the boss body's look-at, to the mirror and to the summon
        // marker.
        Transform arCam = Make("ARCamera", null, true, V(0, 0, -5)).transform;
        SceneReferenceManager references = Add<SceneReferenceManager>("SceneReference");
        references.bossFsm = fsm;
        references.UICam = uiCam;
        references.sceneAudioPlayer = references.gameObject.AddComponent<AudioSource>();

        Add<ScoreCounter>("ScoreCounter");
        Add<PhotoRecorder>("PhotoRecorder");
        Add<GlobalObjectEventCatcher>("GlobalEvents");

        BGMusicPlayer music = Add<BGMusicPlayer>("Music");
        // Boss music starts active; victory music sits on an inactive object.
        music.bossMusic = Sound("BossMusic", music.gameObject);
        music.victoryMusic = Sound("VictoryMusic", music.gameObject, false);

        SelteviaGoController game = Add<SelteviaGoController>("GameController");
        game.bossFsm = fsm;
        game.bossHealth = 350;
        game.healthBarObj = Make("HealthBar", null, true, V(-5, 4, 0)).transform;
        game.healthBarMinusEffect = Make("HealthBarLag").transform;

        // The boss: black hole, text particles, body, fists, light, and the camera mirror.
        BossAppearEffect boss = Add<BossAppearEffect>("Boss", null, true, V(0, 0, 5));
        // The black hole and the digital text effect start inactive, each with its own rotator.
        boss.blackHole = Add<ParticleSystem>("BlackHole", boss.gameObject, false);
        boss.blackHole.gameObject.AddComponent<blackholeRotate>();
        boss.digitalTextBlackHole = Add<ParticleSystem>("DigitalTextBlackHole", boss.gameObject, false);
        boss.digitalTextBlackHole.gameObject.AddComponent<AutoRotate>();
        // The body text particles emit 40 and 60 a second and, like the explosion, start inactive.
        boss.bossBodyTexts = new[] { Particles("BodyText1", boss.gameObject, 40), Particles("BodyText2", boss.gameObject, 60) };
        boss.bossBodyTextsExplode = new[] { Add<ParticleSystem>("BodyTextExplode", boss.gameObject, false) };
        boss.ImgCamera = Add<Camera>("ImgCamera");
        boss.bossInSound = Sound("BossInSound", boss.gameObject);

        BodySmoothLookat look = Add<BodySmoothLookat>("BossBody", boss.gameObject);
        look.bodyRotatePoint = Make("BodyRotatePoint", look.gameObject).transform;
        // Turns the body half around about y, so its forward points along negative z toward the
        // cameras.
        look.bodyRotatePoint.rotation = Quaternion.Euler(V(0, 180, 0));
        look.lookatPoint = arCam;
        look.lookSpeed = 30;
        GameObject body = look.bodyRotatePoint.gameObject;
        Transform bossHead = Make("BossHead", body, true, V(0, 2, 0)).transform;
        SkinnedMeshRenderer bodyMesh = Add<SkinnedMeshRenderer>("BodyMesh", body);
        // Only the renderer is disabled, so the body object stays active while unseen.
        bodyMesh.enabled = false;
        boss.bodyParts = new[] { bodyMesh };

        // The animation catcher reaches the FSM, the clap receiver and both fists; BossAttacker
        // and each HandCircleControl call HitEffect on the player.
        AnimationEndCatcher bossAnimation = Add<AnimationEndCatcher>("BossAnimation", boss.gameObject);
        bossAnimation._fsm = fsm;
        bossAnimation._bossAttacker = Add<BossAttacker>("BossAttacker", boss.gameObject).gameObject;
        bossAnimation.fistR = Add<HandCircleControl>("FistR", body, true, V(1, 1, 0));
        bossAnimation.fistL = Add<HandCircleControl>("FistL", body, true, V(-1, 1, 0));

        LightBlink blink = Add<LightBlink>("BossLight", boss.gameObject);
        blink._light = blink.gameObject.AddComponent<Light>();
        // Blink timing is drawn from between 0.5 and 1.5.
        blink.randomRange = new Vector2(0.5f, 1.5f);
        ARCamObjFollower mirror = Add<ARCamObjFollower>("ARMirror");
        mirror.arCam = arCam;
        mirror.bossHead = bossHead;

        // The player's hit screen.
        HitEffectControl hit = Add<HitEffectControl>("HitEffect");
        hit.effectCurve = Rise;
        hit.crackTextures = new[] { Texture("crack1"), Texture("crack2") };
        // Both screen quads start inactive and transparent; the fields below give the glass an
        // alpha of 1 to 0 and the red screen 0.6 to 0.
        hit.glassQuad = Quad("Glass", hit.gameObject, new Color(1, 1, 1, 0), false);
        hit.redScreenQuad = Quad("RedScreen", hit.gameObject, new Color(1, 0, 0, 0), false);
        hit.glassAlphaFromTo = new Vector2(1, 0);
        hit.redScreenAlphaFromTo = new Vector2(0.6f, 0);
        hit.hitSound = Sound("HitSound", hit.gameObject);

        HitParticle hitParticle = Add<HitParticle>("HitParticle");
        hitParticle._particle = hitParticle.gameObject.AddComponent<ParticleSystem>();

        // Weapons: three switchable weapons, of which the flame sweeps, and the bomb.
        BulletFirer firer = Add<BulletFirer>("BulletFirer");
        // Raises the script's default of 50: each dropped bomb passes 100 to damageBoss and adds
        // 100 to partBreakScore, against the 350 boss health set above.
        firer.bombDamage = 100;
        FlameBullet flame = Add<FlameBullet>("Flame", firer.gameObject, false);
        flame.flameBurst = Sound("FlameBurst", flame.gameObject);
        flame.flameLoop = Add<AudioSource>("FlameLoop", flame.gameObject);
        flame.flameLoopClip = Clip("flame-loop");
        flame.bulletBody = Make("FlameBody", flame.gameObject).transform;
        // The collider and rigidbody go on the FlameBody child, not on the Flame object.
        flame._collider = flame.bulletBody.gameObject.AddComponent<BoxCollider>();
        flame._rigid = flame.bulletBody.gameObject.AddComponent<Rigidbody>();
        flame.fromToZ = new Vector2(0, 3);
        // The array order is the weapon index: SwitchWeapon(i) activates only weapons[i] and sends
        // it WeaponActivate. Gun starts active, and Flame and Cannon start inactive.
        firer.weapons = new[] { Make("Gun", firer.gameObject), flame.gameObject, Make("Cannon", firer.gameObject, false) };

        GameObject ui = uiCam.gameObject;
        WeaponSwitch[] switches = new WeaponSwitch[3];
        for (int i = 0; i < 3; i++)
        {
            // Switch i sits at y 1 - i, that is 1, 0 and -1, with its back quad just behind at z
            // 5.1; its weaponIndex i matches the order of firer.weapons.
            switches[i] = Add<WeaponSwitch>("Switch" + i, ui, true, V(-3, 1 - i, 5));
            switches[i].gameObject.AddComponent<BoxCollider>();
            switches[i].weaponIndex = i;
            switches[i].weaponBack = Quad("Switch" + i + "Back", ui, new Color(1, 1, 1, 0.5f), true, V(-3, 1 - i, 5.1f));
            switches[i].weaponIcon = switches[i].gameObject.AddComponent<MeshRenderer>();
            switches[i].clickSound = Clip("click");
            switches[i].onTexture = Texture("weapon" + i + "-on");
            switches[i].offTexture = Texture("weapon" + i + "-off");
        }
        // Only the first switch, the gun, is active on start.
        switches[0].activeOnStart = true;
        // Each switch points to the other two in a ring: for i = 2, otherWeapon1 is switches[0]
        // and otherWeapon2 is switches[1]. This needs all three made by the loop above.
        for (int i = 0; i < 3; i++)
        {
            switches[i].otherWeapon1 = switches[(i + 1) % 3].gameObject;
            switches[i].otherWeapon2 = switches[(i + 2) % 3].gameObject;
        }

        DroppingWeaponManager dropping = Add<DroppingWeaponManager>("DroppingWeapon");
        dropping.aimingUI = Make("AimingUI", null, false);
        WeaponDragableUI bomb = Add<WeaponDragableUI>("BombButton", ui, true, V(3, -1, 5));
        bomb.gameObject.AddComponent<BoxCollider>();
        bomb.weaponBodyPrefab = Make("BombBody", null, false);
        bomb.outLineTexture = Texture("bomb-outline");
        bomb.originalTexture = Texture("bomb");
        bomb.selfIcon = bomb.gameObject.AddComponent<MeshRenderer>();
        bomb.WeaponBack = Quad("BombBack", bomb.gameObject, new Color(1, 1, 1, 0.5f));
        bomb.WeaponRing = Quad("BombRing", bomb.gameObject, new Color(1, 1, 1, 1));

        CollectableWeaponSpawner spawner = Add<CollectableWeaponSpawner>("WeaponSpawner");
        CollectableWeapon collectable = Add<CollectableWeapon>("CollectableGun", null, false);
        // The pickup is an inactive prefab whose sphere collider starts disabled.
        collectable.gameObject.AddComponent<SphereCollider>().enabled = false;
        spawner.collectableWeaponPrefab = new[] { collectable.gameObject };

        // Seltevia's weapon icon, the marker that summons her, and her attack.
        UIAnimationLerp selteviaUI = Slide("SelteviaWeapon", ui, V(3, 0, 0), V(3, 1, 5), true);
        SelteviaWeapon selteviaWeapon = selteviaUI.gameObject.AddComponent<SelteviaWeapon>();
        selteviaWeapon.weaponTexture = Texture("seltevia");
        selteviaWeapon.WeaponIcon = Quad("SelteviaIcon", selteviaUI.gameObject, new Color(1, 1, 1, 1));
        selteviaWeapon.WeaponBack = Quad("SelteviaBack", selteviaUI.gameObject, new Color(1, 1, 1, 0.2f));
        selteviaWeapon.summonParticle = Make("SummonParticle", selteviaUI.gameObject, false);
        // Picks up the BoxCollider that Slide added because button was true, so this must follow
        // that Slide call.
        selteviaWeapon.weaponButtonCollider = selteviaUI.GetComponent<BoxCollider>();

        SelteviaSummonTargetControl marker = Add<SelteviaSummonTargetControl>("MarkerTarget", null, true, V(0, -1, 0));
        OutScreenControl outScreen = Add<OutScreenControl>("OutScreen");
        outScreen.outScreenHint = Make("OutScreenHint", outScreen.gameObject);
        marker._outControl = outScreen;
        marker.arCamObj = arCam;
        // The summon animation waits inactive under the marker, which keeps it as arous.
        SelteviaSummonAnimation summon = Add<SelteviaSummonAnimation>("SummonSeltevia", marker.gameObject, false);
        marker.arous = summon.gameObject;
        summon._animator = summon.gameObject.AddComponent<Animator>();
        Add<SkinnedMeshRenderer>("SummonBody", summon.gameObject);
        // The fly target and the become-weapon particle both sit under the weapon icon.
        summon.flyToTarget = Make("SelteviaFlyTarget", selteviaUI.gameObject).transform;
        summon.easeOut = summon.flyingCurve = Rise;
        summon.rotater = Make("SummonRotater", marker.gameObject, true, V(0, 1, 0)).transform;
        summon.becomeWeaponParticle = Make("BecomeWeaponParticle", selteviaUI.gameObject, false);
        summon.selteviaWeaponObj = selteviaUI.gameObject;
        summon.weaponUIAnimator = selteviaUI;
        summon.getWeaponSound = Clip("get-weapon");

        // Seltevia waits inactive as a child of SelteviaSpawn, so BulletFirer.SpawnSeltevia places
        // her by moving the spawner.
        SELTEVIAAttack selteviaSpawn = Add<SELTEVIAAttack>("SelteviaSpawn");
        firer.selteviaSpawner = selteviaSpawn;
        SelteviaAttackAnimation seltevia = Add<SelteviaAttackAnimation>("Seltevia", selteviaSpawn.gameObject, false);
        selteviaSpawn.seltevia = seltevia.gameObject;
        seltevia._animator = seltevia.gameObject.AddComponent<Animator>();
        // One transform serves as both attack position and attack direction.
        seltevia.attackPosition = seltevia.attackDirection = Make("AttackPosition", null, true, V(0, 1, 2)).transform;
        seltevia.middleToPosition = Make("MiddlePosition", null, true, V(1, 2, 0)).transform;
        seltevia.turningCurve = seltevia.exitCurve = Rise;
        LaserBeamControl laser = Add<LaserBeamControl>("LaserBeam", seltevia.gameObject);
        laser.beam = Make("Beam", laser.gameObject, false);
        seltevia.laserBeam = laser.gameObject;
        seltevia.burstNova = Make("BurstNova", seltevia.gameObject, false);
        // The lightning pattern is an inactive root object that moves from z 2.5 to 4 and grows
        // from 0 to 1.
        SelteviaLightingSummonPattern pattern = Add<SelteviaLightingSummonPattern>("LaserPattern", null, false);
        pattern.moveCurve = pattern.growCurve = Rise;
        pattern.fromPos = V(0, 1, 2.5f);
        pattern.toPos = V(0, 1, 4);
        pattern.fromToSize = new Vector2(0, 1);
        seltevia.laserPattern = pattern.gameObject;
        seltevia.randomAttackPoses = new[] { Make("Pose1", null, true, V(-1, 1, 3)).transform, Make("Pose2", null, true, V(1, 1, 3)).transform };
        seltevia.lookAtBossPoint = bossHead;
        // The aim node is a child of the boss, 1 above it, so it moves with the boss.
        seltevia.randomAttackAimNodes = new[] { Make("AimNode1", boss.gameObject, true, V(0, 1, 0)).transform };
        seltevia.randomAttackBullet = Make("SelteviaBullet", null, false);
        seltevia.leftFistPoint = Make("LeftFistPoint", seltevia.gameObject, true, V(-0.2f, 0, 0)).transform;
        seltevia.rightFistPoint = Make("RightFistPoint", seltevia.gameObject, true, V(0.2f, 0, 0)).transform;

        // The end: Seltevia's landing, the victory text, the score board and its buttons.
        SelteviaVictory victory = Add<SelteviaVictory>("SelteviaVictory", null, false);
        victory._anim = victory.gameObject.AddComponent<Animator>();
        victory.flyDownCurve = victory.flipCurve = Rise;
        // The fly-down runs from 3 to 0, held in a Vector2.
        victory.flyDownFromToPos = new Vector2(3, 0);
        victory.hipPoint = Make("Hip", victory.gameObject, true, V(0, 0.5f, 0)).transform;

        VictoryTextAnim victoryText = Add<VictoryTextAnim>("VictoryText", null, false);
        // The text is gold and opaque; noColor is the same gold with alpha 0.
        victoryText.gameObject.AddComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 0.8f, 0, 1));
        victoryText.noColor = new Color(1, 0.8f, 0, 0);

        ScoreBoardAnim board = Add<ScoreBoardAnim>("ScoreBoard", null, false);
        board.countScoreSound = Clip("count-score");
        // Rows stack at y 3, 2, 1 and 0 and start inactive, each holding its score text; time_left
        // also starts inactive.
        board.title_time = Row("TitleTime", board.gameObject, 3);
        board.time_left = Add<TextMesh>("TimeLeft", board.title_time.gameObject, false);
        board.score_time = Add<TextMesh>("ScoreTime", board.title_time.gameObject);
        board.title_part = Row("TitlePart", board.gameObject, 2);
        board.score_part = Add<TextMesh>("ScorePart", board.title_part.gameObject);
        board.title_user = Row("TitleUser", board.gameObject, 1);
        board.score_user = Add<TextMesh>("ScoreUser", board.title_user.gameObject);
        board.title_total = Row("TitleTotal", board.gameObject, 0);
        board.score_total = Add<TextMesh>("ScoreTotal", board.title_total.gameObject);

        EndEventController end = Add<EndEventController>("EndEvents");
        end.scoreBoard = board.gameObject;
        // EndEventController.ShowButtonUI sends UIin to both of these buttons.
        end.buttonUIs = new[] { Slide("RetryButton", ui, V(0, -3, 0), V(-1, -2, 5), true).gameObject, Slide("MenuButton", ui, V(0, -3, 0), V(1, -2, 5), true).gameObject };
    }

    static ParticleSystem Particles(string name, GameObject parent, float rate)
    {
        ParticleSystem particles = Add<ParticleSystem>(name, parent, false);
        // EmissionModule is a struct, but in Unity it writes through to its particle system, so
        // setting the rate on this local copy changes the system.
        ParticleSystem.EmissionModule emission = particles.emission;
        emission.rateOverTime = new ParticleSystem.MinMaxCurve(rate);
        return particles;
    }

    static TextMesh Row(string name, GameObject board, float y)
    {
        TextMesh title = Add<TextMesh>(name, board, false, V(0, y, 0));
        title.text = name;
        return title;
    }
}
