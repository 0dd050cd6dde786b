// Match flow, input exchange, match UI feed, commentary and time control, each run as the example
// runs it: flow_match.lua played with the job's example script.
using System;
using ActionLayer;
using UnityEngine;
using Xunit;
using static TestLua;

public class FlowTests : IDisposable
{
    public void Dispose()
    {
        MatchScene.Close();
    }

    /// <summary>
    /// Builds the example's scene for flow_match.lua and runs the script on the main Lua state, as
    /// the start command does; PlayUntil then runs frames, calling the script's OnFrame after each.
    /// </summary>
    static GameHub Build(string script)
    {
        GameHub hub = TestLua.Build("flow_match.lua");
        Script(script);
        return hub;
    }

    static float MatchTime()
    {
        return TimeLine.GetInstance().TLMatchTime();
    }

    [Fact]
    public void MatchFlowPlaysTheKeyFramesAndFollowsThemInTeamState()
    {
        GameHub hub = Build("match_flow.lua");
        GameObject[] referees = { GameObject.Find("Referee1"), GameObject.Find("Referee2"), GameObject.Find("Referee4") };
        PlayUntil(() => hub.matchInfo.Stage == MatchStage.GameOver);

        Assert.False(hub.isOpening);
        Assert.All(referees, referee => Assert.False(referee.activeSelf));
        // event<previous event as Lua got them: the NontimedKickOff at the TimedKickOff's time is
        // dropped as stale, the GameOver at the ThrowIn's time is not; NormalPlayOn came back through
        // the bridge to GameHub.HandleMatchEvent.
        Assert.Equal("1<1 3<1 4<3 10<4 14<10", Run(
            "local s = {} for _, e in ipairs(FlowLog.events) do s[#s + 1] = e[2] .. '<' .. e[3] end return table.concat(s, ' ')"));
        Assert.Equal(5, hub.matchEventCount);
        // After NormalPlayOn the home keeper's kick-off position (near Goal2) set the attack towards
        // Goal1; player11 trapped the pass and keeps the ball.
        TeamStateManager teams = TeamStateManager.GetInstance();
        Assert.Equal(hub.goal1.position, teams.GetOppositeGoalGate(9));
        Assert.Equal(10, teams.ballHandler);
        Assert.True(teams.IsOfOffenseTeam(3));
        Assert.Equal("1010 1011", Run("return table.concat(FlowLog.owners, ' ')"));
    }

    [Fact]
    public void InputSetFromLuaReadsBackAndTheCoreGameTakesIt()
    {
        Build("input.lua");
        PlayUntil(() => Run("return InputLog.taken.Tactics and InputLog.taken.Formation") != "nil");

        Assert.Equal("0", Run("return #InputLog.wrong"));
        EmulatorInput input = EmulatorInput.GetInstance();
        Assert.Equal("{\"formationId\": 433}", input.GetFormatonJson());
        Assert.Equal(55f, input.GetShootTargetPositionY());
        Assert.Equal(ManualOperateType.Pass, input.GetManualOperateType());
        Assert.False(input.GetIsTacticsChanged());
    }

    [Fact]
    public void UIFeedGetsTheValuesTheMatchProduced()
    {
        Build("ui_feed.lua");
        PlayUntil(() => MatchTime() > 4.2f);

        foreach (string line in new[] {
            "pre-match on", "pre-match off", "match start", "ball owner 1010",
            "action 9 athlete 1010 type 2 Dribble p=0.90", "action 9 athlete 1010 type 3 PassShort p=0.85",
            "buff 301 athlete 1010 slot 9 value 0.15 state 1 skill S1010", "skill S1010 slot 9 target 10",
            "effect slot 10 intercept 0.20 steal 0.10 influence 0.30", "deployed", "coach skills 0 9", "ball owner 1011" })
        {
            Assert.Equal("true", Run("return UIFeedAt['" + line + "'] ~= nil"));
        }
        // The home coach skill due at 1 s is held until 1.5 s after the last match break (0 s).
        double cast = double.Parse(Run("return UIFeedAt['coach skills 7 0']"), System.Globalization.CultureInfo.InvariantCulture);
        Assert.InRange(cast, 1.5, 1.6);
    }

    [Fact]
    public void CommentaryLoadsItsManagerAndHearsTheMatch()
    {
        Build("commentary.lua");
        PlayUntil(() => MatchTime() > 3.1f);

        // What CommentaryBridge.OnEvent passed, read in Lua: the opening with no data, the key
        // frames as MatchKeyFrame records, the athletes' actions (Dribble 2, Pass 3) under their athlete ids,
        // then the pass's ball action (-2) from player10 (9) to player11 (10).
        Assert.Equal("-10000 nil|-1 1 0|-1 3 0.5|-1 4 1|1010 2|1010 3|-2 9 10", Run(
            "local s = {} for _, e in ipairs(CommentaryEvents) do local d = e.data " +
            "s[#s + 1] = e.id .. ' ' .. (e.id == -1 and d.MatchEvent .. ' ' .. d.Time or e.id == -2 and d.passerId .. ' ' .. d.catcherId " +
            "or d and tostring(d.athleteAction.athleteActionType) or 'nil') end " +
            "return table.concat(s, '|')"));
    }

    [Fact]
    public void TimeControlFreezesFastForwardsAndSlowsTheMatch()
    {
        Build("time_control.lua");
        PlayUntil(() => Run("return #TimeLog") == "5");

        Func<int, int, double> log = (row, column) =>
            double.Parse(Run("return TimeLog[" + row + "][" + column + "]"), System.Globalization.CultureInfo.InvariantCulture);
        // Fast-forward x4 from 2 s: the pause due at 4 s stops the clock on it within 16 frames.
        Assert.InRange(log(2, 2) - log(1, 2), 14, 16);
        Assert.Equal(4.0, log(2, 3), 4);
        // Player10 stands where the data has him at 4 s, 0.6/4.6 of his way from (0, 6.4) to (4, 14).
        Assert.Equal(0.5217, log(2, 4), 2);
        Assert.Equal(7.3913, log(2, 5), 2);
        // Paused for a real second: neither the clock nor player10 moved.
        Assert.Equal(log(2, 3), log(3, 3));
        Assert.Equal(log(2, 5), log(3, 5));
        Assert.True(log(3, 2) - log(2, 2) >= 29);
        // Half speed from 6 s to 7 s takes about 60 frames.
        Assert.InRange(log(5, 2) - log(4, 2), 56, 61);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// A new match's TimeLine.Reset ends a fast-forward left running.
    /// </summary>
    [Fact]
    public void ResetEndsFastForward()
    {
        TimeLine.GetInstance().StartFastForward(2.5f);
        TimeLine.GetInstance().Reset();
        Assert.False(TimeLine.GetInstance().IsInFastForward());
        Assert.Equal(1f, Time.timeScale);
    }
}
