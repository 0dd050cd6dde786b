// The host's part: the match scene built in code as the Unity scene holds it (written in issue 6).
using System;
using System.Collections.Generic;
using System.IO;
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

        GameHub hub = new GameObject("GameHub").AddComponent<GameHub>();
        hub.playerAnimatorController = BuildAnimatorController();
        hub.goal1 = Place(new GameObject("Goal1"), 0f, 0f, 52.5f).transform;
        hub.goal2 = Place(new GameObject("Goal2"), 0f, 0f, -52.5f).transform;
        new GameObject("MatchLoading");

        GameObject rig = Place(new GameObject("CameraRig"), 0f, 30f, -40f);
        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        cameraObject.transform.SetParent(rig.transform, false);
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraCtrl>().cameraContainerTransform = rig.transform;

        GameObject ball = Place(new GameObject("Ball"), 0f, Constants.BallRadius, 0f);
        ball.AddComponent<BallActionExecutor>();

        for (int id = 0; id < Constants.PlayersOnCourtBothTeam; id++)
        {
            AddPlayer(GameHub.GetPlayerNameById(id), hub.playerAnimatorController);
        }
        foreach (string name in new[] { "Referee1", "Referee2", "Referee4" })
        {
            new GameObject(name).tag = "Referee";
        }

        AddFingerTest(ball.transform);
        new GameObject("CoreGameEntry").AddComponent<CoreGameEntry>();
        return hub;
    }

    /// <summary>
    /// Destroys the scene, which stops the core game, and waits until its thread has closed its Lua
    /// state, so another scene can start one.
    /// </summary>
    public static void Close()
    {
        EngineHost.Reset();
        for (int i = 0; i < 100 && UnityLuaSimple.GlobalLua != null && UnityLuaSimple.GlobalLua.L != IntPtr.Zero; i++)
        {
            Thread.Sleep(50);
        }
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
    }

    /// <summary>
    /// The touch-shoot input: its three path lines, the canvas they are drawn in and the finger
    /// detectors; active from the start, as GameEvent reads it on every ball action.
    /// </summary>
    static void AddFingerTest(Transform ball)
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>();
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
    }

    static GameObject Place(GameObject gameObject, float x, float y, float z)
    {
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }
}
