// Lua poses players, camera, dead-ball cut-scenes and hero-ball
// highlight through the scene the example builds and the example's scripts.
using System;
using System.IO;
using ActionLayer;
using UnityEngine;
using Xunit;
using static TestLua;

public class StageTests : IDisposable
{
    public void Dispose()
    {
        MatchScene.Close();
    }

    /// <summary>
    /// Builds the scene for a sample match and runs an example script on it, as the example does;
    /// the first frame starts the core game.
    /// </summary>
    static GameHub Start(string script)
    {
        GameHub hub = Build("sample_match.lua");
        if (script != null)
        {
            Script(script);
        }
        PlayUntil(() => FrameNumber == 1);
        return hub;
    }

    /// <summary>How many times Lua's bridge function was called (BridgeLog.lua).</summary>
    static int Calls(string bridgeFunction)
    {
        return int.Parse(Run("local log = BridgeLog['" + bridgeFunction + "'] return log and log.count or 0"));
    }

    static Vector3 Position(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void LuaPosesPlayer10WhenItsFirstActionStarts()
    {
        GameHub hub = Start("pose.lua");
        PlayUntil(() => Calls("PlayerUpperBodyUtilsBridge_OnNewActionStart") > 0 && hub.IsDoingUpperBodyAction(9));
        PlayUntil(() => GameObject.Find("player10").GetComponent<Animator>().lookAtWeight > 0.3f);

        Animator animator = GameObject.Find("player10").GetComponent<Animator>();
        Assert.True(animator.GetCurrentAnimatorStateInfo(1).IsName("Point"));
        // Looking at the ball ahead: one metre out towards it, at the ball's height clamped below the head.
        Vector3 player = Position("player10");
        Assert.InRange(animator.lookAtPosition.z - player.z, 0.8f, 1.01f);
        Assert.Equal(1.7f - Constants.BallDeltaYBelowHead, animator.lookAtPosition.y, 3);
        Assert.Equal(9, hub.GetShooter());

        PlayUntil(() => !hub.IsDoingUpperBodyAction(9));
        Assert.True(animator.GetCurrentAnimatorStateInfo(1).IsName(RuntimeAnimationClipLoader.UPPER_BODY_LAYER_IDLE));
    }

    [Fact]
    public void BlendTreeActionsTurnToTheirFocusAndHandTheirParametersOver()
    {
        // sample_match.lua with blend-tree actions: player7, running since t=1, turns to player6 at t=2
        // and crosses over to ForwardMove at 2.4 before running on at 4; player8 does the same towards
        // player9 and turns again at 2.5, while both slots are busy.
        string blend = Path.Combine(Path.GetTempPath(), "blend_match.lua");
        File.WriteAllText(blend, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "lua", "coregame", "data", "sample_match.lua"))
            .Replace("running(1007, { { 1, -8, -16 }, { 8, -6, 2 } })", "{ athleteId = 1007, path = { { 1, -8, -16 }, { 8, -6, 2 } }, actions = { "
                + "{ t = 1, anim = run, transition = 0 }, { t = 2, anim = 'TurnMove', transition = 0, focusType = 6 }, "
                + "{ t = 2.4, anim = 'ForwardMove', transition = 0.5, focusType = 6 }, { t = 4, anim = run, transition = 0 } } }")
            .Replace("standing(1008, 8, -16)", "{ athleteId = 1008, path = { { 1, 8, -16 } }, actions = { { t = 1, anim = idle, transition = 0 }, "
                + "{ t = 2, anim = 'TurnMove', transition = 0, focusType = 9 }, { t = 2.4, anim = 'ForwardMove', transition = 0.5, focusType = 9 }, "
                + "{ t = 2.5, anim = 'TurnMove', transition = 0.5, focusType = 9 } } }"));
        Build(blend);
        Animator player7 = GameObject.Find("player7").GetComponent<Animator>();
        Animator player8 = GameObject.Find("player8").GetComponent<Animator>();

        // The turn starts while the animator still shows the ended run, and steers towards player6 on its left.
        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 2.3f);
        Assert.InRange(Mathf.Abs(player7.GetFloat("TurnMoveAngle")), 60f, 90f);
        // The turn started anew at 2.5 zeroes the ForwardMove it cut short.
        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 2.7f);
        Assert.Equal(0f, player8.GetFloat("ForwardMoveAngle"));
        Assert.InRange(Mathf.Abs(player8.GetFloat("TurnMoveAngle")), 30f, 90f);
        // The turn faded out before the cross-fade ended; ForwardMove took over and was zeroed when it ended.
        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 4.5f);
        Assert.Equal(0f, player7.GetFloat("TurnMoveAngle"));
        Assert.Equal(0f, player7.GetFloat("ForwardMoveAngle"));
    }

    [Fact]
    public void ALookAtCarriesOnFromTheWeightLuaGaveTheEndedOne()
    {
        GameHub hub = Start(null);
        PlayUntil(() => !hub.isOpening);
        // The first look ended at weight 0.6; the next, with lookSmoother 0, holds the weight it starts from.
        Run("GameHubWrap.AddIKAction(9, { weight = 0.6, targetId = -1, startTime = 0, duration = 0 }) " +
            "GameHubWrap.AddIKAction(9, { targetWeight = 1, targetId = -1, startTime = TimeLineWrap.TLTime(), duration = 5 })");
        PlayUntil(() => GameObject.Find("player10").GetComponent<Animator>().lookAtWeight > 0f, 5);
        Assert.Equal(0.6f, hub.GetCurrentIKAction(9).weight, 3);
    }

    [Fact]
    public void UnknownPlayerIdsReadAsNoPlayer()
    {
        GameHub hub = Start(null);
        PlayUntil(() => hub.matchInfo.ToAthleteId != null);
        Assert.Equal("0 0 0 -1 1010", Run("local p = GameHubWrap.GetPlayerPosition(99) " +
            "return string.format('%g %g %g %d %d', p.x, p.y, p.z, GameHubWrap.GetAthleteId(99), GameHubWrap.GetAthleteId(9))"));
    }

    [Fact]
    public void CameraFollowsTheDribbleAndTracksThePass()
    {
        Start("camera.lua");
        Transform rig = GameObject.Find("CameraRig").transform;
        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 2.9f);
        // sample_match.lua: player10 dribbles the ball to (0, 7) by t=3; the follow eases in to 12 up and
        // 18 behind it.
        Assert.InRange(rig.position.y, 12.11f, 15f);
        Assert.InRange(rig.position.z, -14f, -11f);
        Assert.True(CameraCtrl.GetInstance().GetIsCameraFollowPlayer());
        Assert.True(Calls("CameraCtrlUtilsBridge_SetCameraByMatchEvent") == 1 && Calls("CameraCtrlUtilsBridge_OnBallActionStart") >= 1);

        // Then the pass to (-12.1, 10.6): the queued move heads behind where it goes.
        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 4.2f);
        Assert.False(CameraCtrl.GetInstance().GetIsCameraFollowPlayer());
        Assert.True(Calls("CameraCtrlUtilsBridge_OnBallActionStart") >= 2);
        Assert.InRange(rig.position.x, -8f, -3f);
        Assert.Equal(35f, Camera.main.fieldOfView);
        // After the queued moves and the kick-off shake the camera is in line with its rig.
        Vector3 view = Camera.main.WorldToViewportPoint(CameraCtrl.GetInstance().GetLookAt());
        Near(new Vector3(0.5f, 0.5f, view.z), view);
    }

    [Fact]
    public void QueuedCameraMovesWaitTheirTurnAndTheLastHoldsOnAnEmptyQueue()
    {
        Start(null);
        CameraCtrl camera = CameraCtrl.GetInstance();
        Transform rig = GameObject.Find("CameraRig").transform;
        camera.EnqueueCameraMoveAction(new Vector3(0f, 20f, -30f), new Vector3(0f, 10f, -10f), Vector3.zero, Vector3.zero, 1f, 0f, 40f);
        camera.EnqueueCameraMoveAction(new Vector3(5f, 10f, 0f), new Vector3(5f, 10f, 10f), Vector3.zero, new Vector3(5f, 0f, 20f), 0.5f, 0f, 30f);
        PlayUntil(() => FrameNumber == 15);
        Assert.Equal(1, camera.GetCameraMoveActionCount());
        Assert.Equal(0f, rig.position.x);
        Assert.Equal(40f, Camera.main.fieldOfView);

        PlayUntil(() => FrameNumber == 40);
        Assert.Equal(0, camera.GetCameraMoveActionCount());
        Assert.Equal(5f, rig.position.x);
        PlayUntil(() => FrameNumber == 120);
        Near(new Vector3(5f, 10f, 10f), rig.position, 0.05f);
    }

    [Fact]
    public void DeadBallCutScenesPlayOnTheSceneAndHandBackToTheMatch()
    {
        Start("deadball.lua");
        PlayUntil(() => Calls("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneStarts") == 1 && FrameNumber % 5 == 0);
        // The handshake at the centre spot: captains beside it, the referee two metres on, the rig ten
        // metres behind the first of them, the props shown; the match clock stands still.
        float clock = TimeLine.GetInstance().TLMatchTime();
        Near(new Vector3(-0.5f, 0f, 0f), Position("player10"));
        Near(new Vector3(0.5f, 0f, 0f), Position("opponent10"));
        Near(new Vector3(0f, 0f, 2f), Position("Referee1"));
        Near(new Vector3(-0.5f, 4f, -10f), Position("CameraRig"));
        Near(new Vector3(0f, -100f, 0f), Position("player11"));
        Assert.True(GameObject.Find("Card") != null && GameObject.Find("Flag") != null && GameObject.Find("Board") != null);
        Assert.True(CameraCtrl.GetInstance().GetIsTakenOver());

        PlayUntil(() => Calls("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneStarts") == 2 && FrameNumber % 5 == 0);
        Assert.Equal(clock, TimeLine.GetInstance().TLMatchTime());
        // The whistle, turned 90 degrees about (0, 1): the ball spins on its bone 0.6 m ahead of the referee.
        Near(new Vector3(1f, 0f, 1f), Position("Referee1"));
        Near(new Vector3(1.6f, Constants.BallRadius, 1f), Position("Ball"));
        Near(new Vector3(-9f, 4f, 1f), Position("CameraRig"));

        PlayUntil(() => Calls("ActionLayerUtilsBridge_OnDeadBallTimeEnd") == 1);
        Assert.Equal(2, Calls("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneEnd"));
        Assert.False(CameraCtrl.GetInstance().GetIsTakenOver());
        // The match goes on: NormalPlayOn puts the players back where the match file has them.
        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 1.5f);
        Assert.Null(GameObject.Find("Referee1"));
        Assert.InRange(Position("player10").z, 0.5f, 2f);
        Assert.InRange(Position("player11").x, -6.5f, -5f);
    }

    [Fact]
    public void RestoringEarlyEndsTheSceneAndDropsTheQueuedOnes()
    {
        Start(null);
        PlayUntil(() => !GameHub.GetInstance().isOpening);
        DeadBallTimeManager manager = DeadBallTimeManager.GetInstance();
        DeadBallTimeScene scene = new DeadBallTimeScene
        {
            characterActions = new[] { new CharacterAction { id = 0, action = "Complain", position = new Vector2(3f, 4f) } },
            cameraActions = new[] { "CameraOrbit" },
            cardAction = "CardShow",
        };
        manager.AddScene(scene, 0f);
        manager.AddScene(scene, 0f);
        PlayUntil(() => Calls("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneStarts") == 1);
        Near(new Vector3(3f, 0f, 4f), Position("player1"));

        manager.RestoreNormalMatchInSeconds(0.5f);
        PlayUntil(() => Calls("ActionLayerUtilsBridge_OnDeadBallTimeEnd") == 1);
        PlayUntil(() => FrameNumber % 60 == 0);
        Assert.Equal(0, Calls("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneEnd"));
        Assert.Equal(1, Calls("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneStarts"));
        Assert.Null(GameObject.Find("Card"));
        Assert.False(CameraCtrl.GetInstance().GetIsTakenOver());
    }

    [Fact]
    public void ASceneWithAnEmptyCharacterListPlaysAtTheScenePosition()
    {
        Start(null);
        PlayUntil(() => !GameHub.GetInstance().isOpening);
        DeadBallTimeManager.GetInstance().AddScene(new DeadBallTimeScene
        {
            scenePosition = new Vector2(2f, 3f),
            characterActions = new CharacterAction[0],
            cameraActions = new[] { "CameraCloseUp" },
        }, 0f);
        PlayUntil(() => Calls("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneStarts") == 1);
        // With no character to stand at, the camera is placed from the scene position itself.
        Near(new Vector3(2f, 4f, -7f), Position("CameraRig"));
        PlayUntil(() => Calls("ActionLayerUtilsBridge_OnDeadBallTimeEnd") == 1);
    }

    [Fact]
    public void HeroBallHighlightPlaysItsClipsAndCallsLua()
    {
        Start("heroball.lua");
        PlayUntil(() => Calls("HeroMatchBridge_OnHeroMatchEvent") == 2);
        // Second clip: the hero shoots at (0, 36), the ball on the hero's bone; the defender has no action
        // in it and is parked out of sight; the camera rig sits on the highlight's camera dummy.
        Near(new Vector3(0f, 0f, 36f), Position("HeroActor1"));
        Near(new Vector3(0f, -100f, 0f), Position("HeroActor2"));
        Near(new Vector3(0f, 0f, 51f), Position("HeroActor3"));
        Near(new Vector3(0f, Constants.BallRadius, 36.6f), Position("Ball"));
        Near(new Vector3(-12f, 6f, 26f), Position("CameraRig"));
        Assert.Equal(35f, Camera.main.fieldOfView);
        Assert.Equal(1, Calls("HeroMatchBridge_OnManualOperateStart"));

        PlayUntil(() => Calls("HeroMatchBridge_OnHeroMatchEnds") == 1);
        Assert.Equal(3, Calls("HeroMatchBridge_OnHeroMatchEvent"));
        Assert.Null(GameObject.Find("HeroActor1"));
        Assert.False(CameraCtrl.GetInstance().GetIsTakenOver());
        Assert.False(TimeLine.GetInstance().IsSuspend());
    }

    [Fact]
    public void HeroBallKeysPassedInOneFrameAllApplyAndAParkedActorFiresNothing()
    {
        Start("heroball.lua");
        // The two clips' cameras swapped, so the first ends after 1.5 s, a second FOV key just after
        // its 0.5 one, two hero events within a frame, and the defender, parked in the second clip,
        // left with an event at 0.9 of its 2 s tackle.
        HeroMatchController hero = GameObject.Find("HeroMatchStage").transform.Find("HeroMatch").GetComponent<HeroMatchController>();
        HeroMatchClip dribble = hero.clips[0], shoot = hero.clips[1];
        dribble.cameraAction = "HeroCamShoot";
        shoot.cameraAction = "HeroCamDribble";
        dribble.fovList.Add(new HeroMatchClip.HeroMatchFov { triggerNormalizedTime = 0.505f, fov = 25f });
        dribble.playerActions[0].eventList.Add(new HeroMatchClip.HeroMatchEvent { eventType = 5, normalizedTime = 0.555f });
        dribble.playerActions[0].eventList.Add(new HeroMatchClip.HeroMatchEvent { eventType = 6, normalizedTime = 0.56f });
        dribble.playerActions[1].eventList.Add(new HeroMatchClip.HeroMatchEvent { eventType = 4, normalizedTime = 0.9f });
        hero.clips[0] = dribble;
        hero.clips[1] = shoot;

        PlayUntil(() => Calls("HeroMatchBridge_OnManualOperateStart") == 1);
        Assert.Equal(25f, Camera.main.fieldOfView);
        PlayUntil(() => Calls("HeroMatchBridge_OnHeroMatchEnds") == 1);
        Assert.Equal(5, Calls("HeroMatchBridge_OnHeroMatchEvent"));
    }
}
