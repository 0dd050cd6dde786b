// Instant replay, type hubs and demo match replay through the scene the
// example builds and the example's scripts, which do the game's UI layer's part.
using System;
using System.IO;
using ActionLayer;
using UnityEngine;
using Valvalor.UnityFramework;
using Xunit;
using static TestLua;
using Action = ActionLayer.Action;

public class ReplayTests : IDisposable
{
    public void Dispose()
    {
        MatchScene.Close();
    }

    /// <summary>
    /// Runs frames, calling the script's OnFrame after each as the example does, until the clock reaches time.
    /// </summary>
    static void PlayUntil(float time, Func<float> clock = null)
    {
        TestLua.PlayUntil(() => (clock ?? TimeLine.GetInstance().TLTime)() >= time);
    }

    static Vector3 Position(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    [Fact]
    public void InstantReplayPlaysTheRecordedPlayBackAndReturnsToLivePlay()
    {
        Build("sample_match.lua");
        PlayUntil(0.5f);
        Run("PlaybackCenterWrap.StartRecording(1, 10)");
        PlayUntil(5f);

        Run("PlaybackCenterWrap.StopRecording(4, true) PlaybackCenterWrap.StartPlaybackMatchHighlights(0) PlaybackCenterWrap.StartPlaybackClip(0)");
        Assert.Equal("1", Run("return BridgeLog.ActionLayerUtilsBridge_InitPlaybackClip.args[1]"));
        PlayUntil(2f);
        // sample_match.lua: player10 dribbles from (0, -0.6) at t=1 to (0, 6.4) at t=3, the ball at its feet.
        Assert.InRange(Position("player10").z, 2.4f, 3.4f);
        Assert.InRange(Vector3.Distance(Position("Ball"), Position("player10")), 0f, 1.5f);

        // Without forceStop only the clip's clock stops; playback mode stays until a forced stop.
        Run("GameHubWrap.StopPlayback(0, false)");
        EngineHost.RunFrame();
        Assert.True(PlaybackCenter.GetInstance().InPlaybackMode());
        Run("GameHubWrap.StopPlayback(0, true)");
        EngineHost.RunFrame();
        Assert.False(PlaybackCenter.GetInstance().InPlaybackMode());
        Assert.InRange(TimeLine.GetInstance().TLMatchTime(), 5f, 5.2f);
        PlayUntil(7f);
        // Live again: player11 dribbles from (-12, 10) at t=4.4 towards (-14, 20) at t=8.
        Assert.InRange(Position("player11").z, 15f, 17.5f);
    }

    [Fact]
    public void AStartTimeInsideTheClipReplaysFromTheNextBallAction()
    {
        Build("sample_match.lua");
        PlayUntil(0.5f);
        Run("PlaybackCenterWrap.StartRecording(1, 10)");
        PlayUntil(5f);

        Run("PlaybackCenterWrap.StopRecording(4, false) PlaybackCenterWrap.StartPlayback() PlaybackCenterWrap.StartPlaybackClip(2)");
        // The ball actions start at 1 (dribble), 3 (pass) and 4.4 (trap and dribble).
        Assert.Equal(3f, TimeLine.GetInstance().TLTime(), 1);
        EngineHost.RunFrame();
        Assert.InRange(Position("player10").z, 6f, 6.8f);
    }

    [Fact]
    public void AnIdleStartActionReplaysAsTheIdleState()
    {
        GameHub hub = Build("sample_match.lua");
        PlayUntil(1.5f);
        Run("PlaybackCenterWrap.StartRecording(1.5, 10)");
        // player7 runs from t=1; the core game stops it at t=2 (the idle action, nameHash 0) and sets it
        // running again at 2.5, so the clip starts it idle while it runs live.
        Action run = hub.GetPlayerActionExecutor(6).stateHandler.CurrentAction;
        DataProvider.PlayerEnqueue(6, new Action { actionStartFrame = new Frame { time = 2f } });
        run.actionStartFrame.time = 2.5f;
        run.isStartOnNormalPlayOn = false;
        DataProvider.PlayerEnqueue(6, run);
        PlayUntil(5f);

        Run("PlaybackCenterWrap.StopRecording(4, true) PlaybackCenterWrap.StartPlaybackMatchHighlights(0) PlaybackCenterWrap.StartPlaybackClip(0)");
        EngineHost.RunFrame();
        Assert.True(GameObject.Find("player7").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("A01"));
    }

    [Fact]
    public void DemoMatchReplaysTheRecordingShiftedToTheGivenTime()
    {
        Build("demo");
        Script("demo_match.lua");
        PlayUntil(23.9f);

        // No core game ran; the recording's t=4.8 plays at 23.9 (loaded from 0.9 as 20).
        Assert.True(UnityLuaSimple.GlobalLua == null || UnityLuaSimple.GlobalLua.L == IntPtr.Zero);
        Assert.Equal("20", Run("return DemoMatchUtilWrap.GetSceneStartTime()"));
        Vector3 player11 = Position("player11");
        Assert.InRange(player11.x, -12.8f, -11.6f);
        Assert.InRange(player11.z, 10.5f, 11.8f);
        Assert.InRange(Vector3.Distance(Position("Ball"), player11), 0f, 1.5f);
    }

    [Fact]
    public void ARecordingWithoutExactlyThreeKeyFramesIsNotReplayed()
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Demo", "TwoKeyFrames.json");
        string[] keyFrames = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Demo", "KickOffDribblePass.json"));
        File.WriteAllText(file, "{\"$type\": \"PlayerActionAndFrameHolder\", \"matchKeyFrameList\": [" + keyFrames[3] + keyFrames[4].TrimEnd(',') + "]}");
        try
        {
            Build("demo");
            Run("DemoMatchUtilWrap.LoadUserGuideData(0, 'Demo/TwoKeyFrames', 0.9, 20)");
            PlayUntil(0.1f, () => Time.time);

            // Loaded (the provider is stopped) but nothing fed and the clock not moved.
            Assert.False(DataProvider.isRunning);
            Assert.True(DataProvider.matchKeyFrameQueue.IsEmpty);
            Assert.Equal(0f, TimeLine.GetInstance().TLTime());
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void LuaReadsAndWritesMatchDataThroughTheTypeHubs()
    {
        GameHub hub = Build("unfinished_match.lua");
        Script("type_hubs.lua");
        PlayUntil(10f);

        Assert.Equal("{\"formation\": \"4-3-3\"}", EmulatorInput.GetInstance().GetFormatonJson());
        Assert.Equal(11, hub.manualOperateAthleteOnfieldId);
        // The Lua-built Action (nameHash 0: idle, starting at t=9) took over player11, and the goal's
        // key frame is the match's latest.
        Action stop = hub.GetPlayerActionExecutor(10).stateHandler.CurrentAction;
        Assert.Equal(0, stop.nameHash);
        Assert.Equal(9f, stop.actionStartFrame.time);
        Assert.True(hub.matchInfo.IsGoal);
        Assert.Equal(1, hub.matchInfo.PlayerScore);
        Assert.Equal(1011, hub.matchInfo.GoalAthleteId);
        Assert.True(DataProvider.playerTeamFrameQueue.IsEmpty);
    }
}
