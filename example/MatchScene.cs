// The host's part: the match scene built in code as the Unity scene holds it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using ActionLayer;
using UnityEngine;
using Valvalor.UnityFramework;

public static class MatchScene
{
    /// <summary>
    /// Names the match data file for the core game (coregame/entry.lua reads it from the match
    /// initializer), then creates the scene's objects. Awake runs as each component is added, so
    /// objects come in the order their Awake needs: GameHub before the players, a player's bones and
    /// Animator before its executors. Start and the core game follow with the first frame.
    /// </summary>
    public static GameHub Build(string matchDataFile)
    {
        EmulatorInput.GetInstance().SetInitializerJson("{\"matchData\": \"" + Path.GetFullPath(matchDataFile) + "\"}");
        if (matchDataFile == "demo")
        {
            // A demo match scene: GameHub.Awake finds its DemoMatchUtil, so no core game starts.
            new GameObject("DemoMatchUtil").AddComponent<DemoMatchUtil>();
        }

        GameHub hub = new GameObject("GameHub").AddComponent<GameHub>();
        hub.playerAnimatorController = BuildAnimatorController();
        hub.goal1 = Place(new GameObject("Goal1"), 0f, 0f, 55f).transform;
        hub.goal2 = Place(new GameObject("Goal2"), 0f, 0f, -55f).transform;
        new GameObject("MatchLoading");

        GameObject rig = Place(new GameObject("CameraRig"), 0f, 30f, -40f);
        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        cameraObject.transform.SetParent(rig.transform, false);
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraCtrl>().cameraContainerTransform = rig.transform;

        GameObject ball = Place(new GameObject("Ball"), 0f, Constants.BallRadius, 0f);
        ball.AddComponent<BallActionExecutor>();
        AddShadows(ball);
        AddDeadBallTime(rig.transform, cameraObject.GetComponent<Camera>(), ball.transform);
        AddHeroMatch(rig.transform, cameraObject.GetComponent<Camera>(), ball.transform);

        for (int id = 0; id < Constants.PlayersOnCourtBothTeam; id++)
        {
            AddPlayer(GameHub.GetPlayerNameById(id), hub.playerAnimatorController);
        }
        foreach (string name in new[] { "Referee1", "Referee2", "Referee4" })
        {
            GameObject referee = new GameObject(name);
            referee.tag = "Referee";
            referee.AddComponent<Animator>();
            referee.AddComponent<DeadBallTimeCharacterCtrl>();
        }

        AddFingerTest(ball.transform);
        new GameObject("CoreGameEntry").AddComponent<CoreGameEntry>();
        return hub;
    }

    /// <summary>
    /// The core game's thread, which CoreGameController keeps to itself; null before the first match.
    /// </summary>
    public static Thread CoreGame
    {
        get { return (Thread)typeof(CoreGameController).GetField("workerThread", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
    }

    /// <summary>
    /// Leaves nothing behind for the next scene: destroys the scene, which stops the core game, waits
    /// until its thread has ended, clears DataProvider of that match and closes the main Lua state
    /// (with what scripts defined or wrapped on it), so the next use makes a fresh one.
    /// </summary>
    public static void Close()
    {
        EngineHost.Reset();
        if (CoreGame != null && !CoreGame.Join(TimeSpan.FromSeconds(30)))
        {
            throw new TimeoutException("the core game's thread did not end");
        }
        DataProvider.Reset();
        UnityLua.Reset();
    }

    /// <summary>
    /// Base Layer: every clip of the clip list and every blend tree, each with its duplicate state;
    /// UpperBody Layer: its idle state and clips, each with its duplicate.
    /// </summary>
    static RuntimeAnimatorController BuildAnimatorController()
    {
        RuntimeAnimatorController controller = new RuntimeAnimatorController();
        controller.layerNames = new[] { "Base Layer", "UpperBody Layer" };
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        foreach (AnimationClipAttribute attribute in RuntimeAnimationClipLoader.GetInstance().GetBaseLayerClips().Values)
        {
            AnimationClip clip = new AnimationClip { name = attribute.name, length = attribute.totalTime };
            clips[attribute.name] = clip;
            AddStates(controller, 0, attribute.name, clip);
        }
        foreach (BlendTree blendTree in BlendTree.GetAllBlendTrees())
        {
            if (!clips.ContainsKey(blendTree.stateName))
            {
                AddStates(controller, 0, blendTree.stateName, new AnimationClip { name = blendTree.stateName });
            }
        }
        AddStates(controller, 1, RuntimeAnimationClipLoader.UPPER_BODY_LAYER_IDLE, new AnimationClip { name = RuntimeAnimationClipLoader.UPPER_BODY_LAYER_IDLE });
        foreach (string name in RuntimeAnimationClipLoader.GetInstance().GetUpperBodyLayerClips())
        {
            AddStates(controller, 1, name, new AnimationClip { name = name });
        }
        return controller;
    }

    static void AddStates(RuntimeAnimatorController controller, int layer, string state, AnimationClip clip)
    {
        controller.AddState(layer, state, clip);
        controller.AddState(layer, state + Constants.DuplicateStateSuffix, clip);
    }

    static void AddPlayer(string name, RuntimeAnimatorController controller)
    {
        GameObject player = new GameObject(name);
        Place(new GameObject("Dummy_root"), 0f, 0f, 0f).transform.SetParent(player.transform, false);
        Place(new GameObject("Bone_ball"), 0f, Constants.BallRadius, 0.6f).transform.SetParent(player.transform, false);
        Place(new GameObject("Bip001 Head"), 0f, 1.7f, 0f).transform.SetParent(player.transform, false);
        player.AddComponent<Animator>().runtimeAnimatorController = controller;
        player.AddComponent<PlayerActionExecutor>();
        player.AddComponent<PlayerUpperBodyExecutor>();
        player.AddComponent<DeadBallTimeCharacterCtrl>();
        AddLook(player);
    }

    /// <summary>
    /// The player model's parts for its look and shadows: the body (kit and skin materials), face
    /// and hair under the head, the shadow mesh PlayerShadowCtrl tints, the box ShadowHandler
    /// projects and the blob LowShadowHandler shows; PlayerBuilder changes the look.
    /// </summary>
    static void AddLook(GameObject player)
    {
        GameObject head = player.transform.Find("Bip001 Head").gameObject;
        AddRenderer<SkinnedMeshRenderer>(player, "body", "Kit", "Skin");
        AddRenderer<MeshRenderer>(head, "face", "Face");
        AddRenderer<MeshRenderer>(head, "hair", "Hair");
        AddRenderer<SkinnedMeshRenderer>(player, "shadow", "PlayerShadow");
        MeshRenderer box = AddRenderer<MeshRenderer>(player, "ShadowBox", "ShadowBox");
        box.localBounds = new Bounds(new Vector3(0f, 0.9f, 0f), new Vector3(0.6f, 1.8f, 0.4f));
        box.gameObject.AddComponent<ShadowHandler>();
        AddRenderer<MeshRenderer>(player, "LowShadow", "LowOneShadow").gameObject.AddComponent<LowShadowHandler>();
        player.AddComponent<PlayerShadowCtrl>();
        player.AddComponent<PlayerBuilder>();
    }

    /// <summary>
    /// The shadows: the directional light (found by its tag), the ShadowManager with its shadow
    /// camera, projected mesh and materials (Lua calls Init once the handlers have registered on
    /// the first frame), and the ball's shadow material. Layer 8 is the project's Shadow layer.
    /// </summary>
    static void AddShadows(GameObject ball)
    {
        LayerMask.layerNames[8] = "Shadow";
        GameObject light = new GameObject("Directional Light");
        light.tag = "DirectionalLight";
        light.AddComponent<Light>();
        light.transform.rotation = Quaternion.Euler(50f, -30f, 0f);

        ShadowManager manager = new GameObject("ShadowManager").AddComponent<ShadowManager>();
        manager.LightTransform = light.transform;
        manager.Camera = new GameObject("ShadowCamera").AddComponent<Camera>();
        manager.ShadowGameObject = AddRenderer<MeshRenderer>(manager.gameObject, "ShadowMesh", "ShadowMesh").gameObject;
        manager.ShadowGameObject.AddComponent<MeshFilter>();
        manager.ShadowFirstPassMaterial = NewMaterial("ShadowFirstPass");
        manager.DefaultFourShadow = NewMaterial("DefaultFourShadow");
        manager.LowOneShadow = NewMaterial("LowOneShadow");
        manager.LowFourShadow = NewMaterial("LowFourShadow");

        AddRenderer<SkinnedMeshRenderer>(ball, "ball", "Ball", "BallShadow");
        ball.AddComponent<BallShadowCtrl>();
    }

    /// <summary>
    /// Cut-scene clips of the dead-ball animator controller and their lengths in seconds.
    /// </summary>
    static readonly Dictionary<string, float> DeadBallTimeClips = new Dictionary<string, float>
    {
        { DeadBallTimeAction.IDLE_STATE, 1f }, { "Handshake", 2f }, { "Whistle", 1f }, { "Complain", 2f },
        { "CameraOrbit", 2.5f }, { "CameraCloseUp", 1f }, { "BallSpin", 2f },
        { "CardShow", 1.5f }, { "FlagWave", 2f }, { "BoardShow", 2f },
    };

    /// <summary>
    /// The dead-ball cut-scenes: the manager with their animator controller, and the camera, ball,
    /// card, flag and board it plays them on (the players and officials are its characters and
    /// register with it, so it comes first). Cut-scene clips are exported Z-up: a dummy's local y
    /// points ahead and z up. Card, flag and board stay hidden until a scene shows them.
    /// </summary>
    static void AddDeadBallTime(Transform cameraRig, Camera camera, Transform ball)
    {
        DeadBallTimeManager manager = new GameObject("DeadBallTime").AddComponent<DeadBallTimeManager>();
        manager.deadBallTimeAC = new RuntimeAnimatorController();
        manager.deadBallTimeAC.layerNames = new[] { "Base Layer" };
        foreach (KeyValuePair<string, float> clip in DeadBallTimeClips)
        {
            manager.deadBallTimeAC.AddState(0, clip.Key, new AnimationClip { name = clip.Key, length = clip.Value });
        }

        manager.cameraCtrl = AddDeadBallTimeObject<DeadBallTimeCameraCtrl>("DeadBallTimeCamera", manager.deadBallTimeAC);
        manager.cameraCtrl.cameraContainer = cameraRig;
        manager.cameraCtrl.mainCamera = camera;
        manager.cameraCtrl.dummy_camera = AddChild(manager.cameraCtrl.transform, "Dummy_camera", new Vector3(0f, -10f, 4f));
        manager.cameraCtrl.dummy_target = AddChild(manager.cameraCtrl.transform, "Dummy_target", new Vector3(0f, 0f, 1f));

        manager.ballCtrl = AddDeadBallTimeObject<DeadBallTimeBallCtrl>("DeadBallTimeBall", manager.deadBallTimeAC);
        manager.ballCtrl.ball = ball;
        manager.ballCtrl.bone_ball = AddChild(manager.ballCtrl.transform, "Bone_ball", new Vector3(0f, 0.6f, Constants.BallRadius));

        manager.cardCtrl = AddDeadBallTimeObject<DeadBallTimeObjectCtrl>("Card", manager.deadBallTimeAC);
        manager.flagCtrl = AddDeadBallTimeObject<DeadBallTimeObjectCtrl>("Flag", manager.deadBallTimeAC);
        manager.boardCtrl = AddDeadBallTimeObject<DeadBallTimeObjectCtrl>("Board", manager.deadBallTimeAC);
        foreach (DeadBallTimeObjectCtrl prop in new[] { manager.cardCtrl, manager.flagCtrl, manager.boardCtrl })
        {
            prop.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The hero-ball highlight's clips: the hero (actor 0) dribbles past a defender (actor 1), asked
    /// for a manual dribble on the way, then shoots while the keeper (actor 2) dives; an actor with
    /// no action in a clip is parked out of sight. Clip lengths in seconds.
    /// </summary>
    static readonly Dictionary<string, float> HeroMatchClips = new Dictionary<string, float>
    {
        { "Idle", 1f }, { "HeroCamDribble", 2f }, { "HeroCamShoot", 1.5f }, { "HeroBallDribble", 2f },
        { "HeroBallShoot", 1.5f }, { "HeroDribble", 2f }, { "DefenderTackle", 2f }, { "HeroShoot", 1.5f },
        { "KeeperDive", 1.5f },
    };

    static List<HeroMatchClip> BuildHeroMatchClips()
    {
        HeroMatchClip dribble = new HeroMatchClip
        {
            cameraAction = "HeroCamDribble", ballAction = "HeroBallDribble", ballPosition = new Vector3(0f, 0f, 30f),
            fovList = new List<HeroMatchClip.HeroMatchFov> { HeroFov(0f, 40f), HeroFov(0.5f, 30f) },
            playerActions = new[]
            {
                HeroAction("HeroDribble", new Vector3(0f, 0f, 30f), ManualOperateType.Dribble, 0.6f, HeroEvent(1, 0.5f)),
                HeroAction("DefenderTackle", new Vector3(1f, 0f, 33f), ManualOperateType.Invalid, 0f),
                HeroAction(string.Empty, Vector3.zero, ManualOperateType.Invalid, 0f),
            },
        };
        HeroMatchClip shoot = new HeroMatchClip
        {
            cameraAction = "HeroCamShoot", ballAction = "HeroBallShoot", ballPosition = new Vector3(0f, 0f, 36f),
            fovList = new List<HeroMatchClip.HeroMatchFov> { HeroFov(0f, 35f) },
            playerActions = new[]
            {
                HeroAction("HeroShoot", new Vector3(0f, 0f, 36f), ManualOperateType.Invalid, 0f, HeroEvent(2, 0.4f)),
                HeroAction(string.Empty, Vector3.zero, ManualOperateType.Invalid, 0f),
                HeroAction("KeeperDive", new Vector3(0f, 0f, 51f), ManualOperateType.Invalid, 0f, HeroEvent(3, 0.8f)),
            },
        };
        return new List<HeroMatchClip> { dribble, shoot };
    }

    static HeroMatchClip.HeroMatchPlayerClip HeroAction(string action, Vector3 position, ManualOperateType operate, float operateTime, params HeroMatchClip.HeroMatchEvent[] events)
    {
        return new HeroMatchClip.HeroMatchPlayerClip
        {
            action = action, position = position, manualOperateType = operate, triggerNormalizedTime = operateTime,
            eventList = new List<HeroMatchClip.HeroMatchEvent>(events),
        };
    }

    static HeroMatchClip.HeroMatchEvent HeroEvent(int eventType, float normalizedTime)
    {
        return new HeroMatchClip.HeroMatchEvent { eventType = eventType, normalizedTime = normalizedTime };
    }

    static HeroMatchClip.HeroMatchFov HeroFov(float normalizedTime, float fov)
    {
        return new HeroMatchClip.HeroMatchFov { triggerNormalizedTime = normalizedTime, fov = fov };
    }

    /// <summary>
    /// The hero-ball highlight, inactive under the active HeroMatchStage until Lua shows it: its
    /// controller with the clips, the camera (driving the main camera's rig from its dummies), the
    /// ball controller (pinning the match ball to its bone, 0.6 m ahead of its mark) and three
    /// actors of their own, parked out of sight. The camera dummies look at the goal from the left.
    /// </summary>
    static void AddHeroMatch(Transform cameraRig, Camera camera, Transform ball)
    {
        RuntimeAnimatorController controller = new RuntimeAnimatorController();
        controller.layerNames = new[] { "Base Layer" };
        foreach (KeyValuePair<string, float> clip in HeroMatchClips)
        {
            controller.AddState(0, clip.Key, new AnimationClip { name = clip.Key, length = clip.Value });
        }
        GameObject stage = new GameObject("HeroMatchStage");
        GameObject heroMatch = new GameObject("HeroMatch");
        heroMatch.transform.SetParent(stage.transform, false);
        heroMatch.SetActive(false);
        HeroMatchController hero = heroMatch.AddComponent<HeroMatchController>();
        hero.clips = BuildHeroMatchClips();

        GameObject heroCamera = AddHeroMatchObject("HeroCamera", heroMatch, controller);
        Transform dummyCamera = AddChild(AddChild(heroCamera.transform, "Dummy_root_C", Vector3.zero), "Dummy_camera", new Vector3(-12f, 6f, 26f));
        AddChild(dummyCamera, "Dummy_target", new Vector3(12f, -5f, 14f));
        hero.cameraCtrl = heroCamera.AddComponent<HeroMatchCameraController>();
        hero.cameraCtrl.cameraContainer = cameraRig;
        hero.cameraCtrl.mainCamera = camera;

        GameObject heroBall = AddHeroMatchObject("HeroBall", heroMatch, controller);
        AddChild(AddChild(heroBall.transform, "Dummy_root", Vector3.zero), "Dummy_ball", new Vector3(0f, Constants.BallRadius, 0.6f));
        hero.ballCtrl = heroBall.AddComponent<HeroMatchBallController>();
        hero.ballCtrl.ball = ball;

        hero.playerCtrls = new HeroMatchPlayerController[3];
        for (int i = 0; i < hero.playerCtrls.Length; i++)
        {
            GameObject actor = AddHeroMatchObject("HeroActor" + (i + 1), heroMatch, controller);
            actor.transform.position = new Vector3(0f, -100f, 0f);
            hero.playerCtrls[i] = actor.AddComponent<HeroMatchPlayerController>();
        }
    }

    static GameObject AddHeroMatchObject(string name, GameObject parent, RuntimeAnimatorController controller)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent.transform, false);
        gameObject.AddComponent<Animator>().runtimeAnimatorController = controller;
        return gameObject;
    }

    static Transform AddChild(Transform parent, string name, Vector3 localPosition)
    {
        Transform child = new GameObject(name).transform;
        child.SetParent(parent, false);
        child.localPosition = localPosition;
        return child;
    }

    static T AddDeadBallTimeObject<T>(string name, RuntimeAnimatorController controller) where T : DeadBallTimeObjectCtrl
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<Animator>().runtimeAnimatorController = controller;
        return gameObject.AddComponent<T>();
    }

    static T AddRenderer<T>(GameObject parent, string name, params string[] materials) where T : Renderer
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        T renderer = child.AddComponent<T>();
        renderer.sharedMaterials = Array.ConvertAll(materials, NewMaterial);
        return renderer;
    }

    static Material NewMaterial(string shader)
    {
        return new Material(Shader.Find(shader));
    }

    /// <summary>
    /// The touch-shoot input: its three path lines, the screen-sized canvas they are drawn in, the
    /// finger detectors and its effects; active from the start, as GameEvent reads it on every ball
    /// action. A swipe starts on the ball's touch collider (layer "Ball") and ends on the goal plane
    /// over the goal line the touch geometry uses (z = -55, the user's team's target). The host's
    /// touch screen (Lua Touch) feeds the fingers.
    /// </summary>
    static void AddFingerTest(Transform ball)
    {
        LayerMask.layerNames[10] = "Ball";
        ball.gameObject.layer = 10;
        ball.gameObject.AddComponent<SphereCollider>().radius = 0.5f;
        Place(new GameObject("GoalPlane"), 0f, 0f, -55f).AddComponent<BoxCollider>().size = new Vector3(30f, 8f, 0.01f);
        TouchScreen.Register(UnityLua.GlobalLua.L);
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        canvas.AddComponent<Canvas>();
        GameObject finger = new GameObject("FingerTest");
        finger.AddComponent<FingerDownDetector>();
        finger.AddComponent<FingerMotionDetector>();
        finger.AddComponent<FingerUpDetector>();
        FingerTest fingerTest = finger.AddComponent<FingerTest>();
        fingerTest.canvas = canvas.transform;
        fingerTest.ball = ball;
        fingerTest.lineRenderer = new GameObject("Line").AddComponent<LineRenderer>();
        fingerTest.refinedLineRenderer = new GameObject("RefinedLine").AddComponent<LineRenderer>();
        fingerTest.debugLineRenderer = new GameObject("DebugLine").AddComponent<LineRenderer>();
        fingerTest.effectShootArea = new GameObject("ShootAreaEffect");
        fingerTest.effectShoot = new GameObject("ShootBallEffect");
        fingerTest.effectShootSelect = new GameObject("ShootSelectEffect");
    }

    static GameObject Place(GameObject gameObject, float x, float y, float z)
    {
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }
}
