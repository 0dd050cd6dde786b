// Start, live match feed and playback through the scene the example builds.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ActionLayer;
using UnityEngine;
using Xunit;
using static TestLua;

public class StartTests : IDisposable
{
    public void Dispose()
    {
        MatchScene.Close();
    }

    [Fact]
    public void SceneStartsTheMatchAndRemovesTheLoadingScreen()
    {
        GameHub hub = Build("sample_match.lua");
        PlayUntil(() => FrameNumber == 10);

        Assert.Null(GameObject.Find("/MatchLoading"));
        // Lua's ActionLayerUtilsBridge_Start called GameHubWrap.MatchOpening, which started the match.
        Assert.False(hub.isOpening);
    }

    [Fact]
    public void CoreGameFillsTheQueuesFromTheMatchFile()
    {
        Build("sample_match.lua");
        EngineHost.RunFrame();
        Stopwatch clock = Stopwatch.StartNew();
        while (DataProvider.latestTime < 5f && clock.Elapsed.TotalSeconds < 30)
        {
            Thread.Sleep(10);
        }

        MatchKeyFrame first;
        Assert.True(DataProvider.matchKeyFrameQueue.TryPeek(out first));
        Assert.Equal(MatchEventType.PrepareToKickOff, first.MatchEvent);
        Assert.Equal(22, first.MatchInfo.ToAthleteId.Length);
        Frame start;
        Assert.True(DataProvider.playerMovementQueue[9].TryPeek(out start));
        Assert.Equal(new Vector2(0f, -0.6f), start.position);
        Assert.True(start.isNormalPlayOnStart);
        // player10's second action, the pass, is aimed at player11.
        Assert.Equal(11, DataProvider.playerActionQueue[9].ToArray()[1].focusType);
        BallFrame kickOff;
        Assert.True(DataProvider.ballFrameQueue.TryPeek(out kickOff));
        Assert.Equal(BallFrameType.Dribble, kickOff.Type);
        Assert.Equal(9, kickOff.Owner);
    }

    [Fact]
    public void SaveTouchingAtItsStartRisesAndFallsBackToTheGround()
    {
        // sample_match.lua with opponent1 saving at t=2 with its first touch at the save's start frame: the
        // save position is 1 m above the touch, so the keeper rises 1 m at once and falls back in 0.2 s.
        string save = Path.Combine(Path.GetTempPath(), "save_match.lua");
        File.WriteAllText(save, "SaveActionIK = {}\n" + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "lua", "coregame", "data", "sample_match.lua"))
            .Replace("standing(2001, 0, 48)", "{ athleteId = 2001, path = { { 1, 0, 48 } }, actions = { { t = 1, anim = 'GKIdle', transition = 0 }, "
                + "{ t = 2, anim = 'GKCatch', transition = 0, ball = { first = 0, last = 12, total = 36, x = 0, y = 0.6, height = 0.5 }, "
                + "status = { name = 'Save', shootResult = 'Catched', savePosition = { x = 0, y = 47.4 }, savePositionHeight = 1.5 } } } }"));
        Build(save);
        Transform keeper = GameObject.Find("opponent1").transform;

        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 2.1f);
        Assert.InRange(keeper.position.y, 0.3f, 0.9f);
        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 2.5f);
        Assert.Equal(0f, keeper.position.y, 3);
    }

    [Fact]
    public void RestartingTheCoreGameEndsTheOldWorkerBeforeTheNewOneRuns()
    {
        Build("manual_match.lua");
        EngineHost.RunFrame();
        // manual_match.lua: the core game waits at player10's manual operation for the user's choice.
        Stopwatch clock = Stopwatch.StartNew();
        while ((DataProvider.isRunning || DataProvider.latestTime == 0f) && clock.Elapsed.TotalSeconds < 30)
        {
            Thread.Sleep(10);
        }
        Thread old = MatchScene.CoreGame;

        CoreGameController.Start();

        Assert.False(old.IsAlive);
        Assert.NotSame(old, MatchScene.CoreGame);
        Assert.False(CoreGameController.NeedToStop());
    }

    [Fact]
    public void PlayersAndBallFollowTheMatchFile()
    {
        Build("other_match.lua");
        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 6f);

        // other_match.lua: player10 runs from (5, 4) at t=4.4 to (10, 8) at t=9; player9 has taken the
        // pass at (18, 2) at t=5.6 and dribbles on towards (14, 12), the ball 0.6 m ahead.
        float t = TimeLine.GetInstance().TLMatchTime();
        Vector3 player10 = GameObject.Find("player10").transform.position;
        Assert.Equal(5f + 5f * (t - 4.4f) / 4.6f, player10.x, 0.3f);
        Assert.Equal(4f + 4f * (t - 4.4f) / 4.6f, player10.z, 0.3f);
        Vector3 player9 = GameObject.Find("player9").transform.position;
        Assert.Equal(18f - 4f * (t - 5.6f) / 3.4f, player9.x, 0.3f);
        Assert.InRange(Vector3.Distance(GameObject.Find("Ball").transform.position, player9), 0.3f, 1f);
    }

    [Fact]
    public void APlayerWithoutAnUpperBodyExecutorStillPlaysHisBallActions()
    {
        GameHub hub = Build("other_match.lua");
        // player10 is built without the upper-body part: it is gone before the scene's first frame.
        UnityEngine.Object.DestroyImmediate(GameObject.Find("player10").GetComponent<PlayerUpperBodyExecutor>());
        hub.RegisterPlayerUpperBodyExecutor(9, null);
        PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= 6f);

        // His dribble and pass are played: player9 has the ball at (18, 2) by t=5.6.
        Assert.InRange(Vector3.Distance(GameObject.Find("Ball").transform.position, GameObject.Find("player9").transform.position), 0.3f, 1f);
    }
}
