// Ball flight, touch-shoot and manual operation through the scene the example
// builds and the example's scripts, which do the game's UI layer's part.
using System;
using System.IO;
using ActionLayer;
using UnityEngine;
using Xunit;
using static TestLua;

public class BallTests : IDisposable
{
    public void Dispose()
    {
        MatchScene.Close();
    }

    /// <summary>
    /// Builds the scene for a match data file, runs the settings chunk and then the example script
    /// on the main Lua state, as the start command does.
    /// </summary>
    static void Start(string matchFile, string settings, string script)
    {
        Build(matchFile);
        Script(script, settings);
    }

    static void PlayUntil(float matchTime)
    {
        TestLua.PlayUntil(() => TimeLine.GetInstance().TLMatchTime() >= matchTime);
    }

    static Vector3 Ball()
    {
        return GameObject.Find("Ball").transform.position;
    }

    [Fact]
    public void ShotLeftToTheTimeoutFliesIntoTheNetAndComesToRestThere()
    {
        Start("shot_match.lua", "", "ball.lua");
        PlayUntil(7f);

        // shot_match.lua: the core game's own shot goes to (2.5, 1.2) on the goal line at z = -55;
        // the free flight after it hits the net's back (z = -57.3) and rolls out behind the line.
        Assert.Equal("Goal", Run("return TouchShoot.result"));
        Assert.Equal("1", Run("return BridgeLog.ActionLayerUtilsBridge_OnFreeFlyBallHitCollider.args[2]"));
        Vector3 ball = Ball();
        Assert.InRange(ball.x, 2f, 3.66f);
        Assert.InRange(ball.z, -57.3f, -55f);
        Assert.InRange(ball.y, 0.09f, 0.2f);
    }

    [Fact]
    public void MissThatComesDownOnTheGoalsTopBouncesUpOffIt()
    {
        // shot_match.lua with the core game's own shot lobbed over the bar: it ends at (2.5, 2.75) on
        // the goal line falling fast, and its free flight lands on the goal's top just behind the line.
        string lob = Path.Combine(Path.GetTempPath(), "lob_match.lua");
        File.WriteAllText(lob, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "lua", "coregame", "data", "shot_match.lua"))
            .Replace("targetPositionHeight = 1.2", "targetPositionHeight = 2.75").Replace("flyDuration = 0.8", "flyDuration = 2.2"));
        Start(lob, "", "ball.lua");
        PlayUntil(6f);

        // 3 is the top, the one hit so far (no Side at the post); the ball flies on above it.
        Assert.Equal("Miss", Run("return TouchShoot.result"));
        Assert.Equal("1 3", Run("local hit = BridgeLog.ActionLayerUtilsBridge_OnFreeFlyBallHitCollider return hit.count .. ' ' .. hit.args[2]"));
        Assert.InRange(Ball().y, 3f, 4f);
    }

    [Fact]
    public void PassTypeLuaDecidesBetweenDribbleTouchesIsThePassPlayed()
    {
        Start("sample_match.lua", "function ActionLayerUtilsBridge_DecideInterDribblePassType() return 3 end", "ball.lua");
        PlayUntil(1.5f);

        // 3 is PassGroundStraight: the ball between player10's first two touches rolls as a ground pass.
        Assert.Equal("3", Run("return BridgeLog.ActionLayerUtilsBridge_InitBallAction.args[1].pass.passType"));
    }

    [Fact]
    public void SwipeIntoTheGoalIsTheShotTheCoreGameTakes()
    {
        Start("shot_match.lua", "SWIPE_TARGET = { x = 1.5, y = 1, z = -55 }", "touchshoot.lua");
        PlayUntil(4.3f);

        Assert.Equal("1", Run("return TouchShoot.offered"));
        EmulatorInput input = EmulatorInput.GetInstance();
        Assert.True(input.GetIsTouchShoot());
        Assert.Equal(1.5f, input.GetShootTargetPositionX(), 1);
        Assert.Equal(1f, input.GetShootTargetPositionHeight(), 1);
        Assert.Equal("Goal", Run("return TouchShoot.result"));
        // The shot's flight ends where the swipe aimed, then the ball is in the net.
        Assert.Equal("1.5", Run("return string.format('%.1f', TouchShoot.arrived.x)"));
        Assert.Equal("1.0", Run("return string.format('%.1f', TouchShoot.arrived.y)"));
        Assert.InRange(Ball().z, -57.3f, -55f);
    }

    [Fact]
    public void SwipeWideOfThePostIsAMiss()
    {
        Start("shot_match.lua", "SWIPE_TARGET = { x = 3.75, y = 1, z = -55 }", "touchshoot.lua");
        PlayUntil(5f);

        // Just outside the post (x = 3.66) is a miss; the game moves it clear of the post (ball and
        // post radii, 0.17 m) and the ball flies there and on, wide of the goal.
        Assert.Equal("Miss", Run("return TouchShoot.result"));
        Assert.Equal("3.83", Run("return string.format('%.2f', TouchShoot.arrived.x)"));
        Assert.InRange(Ball().x, 3.83f, 20f);
    }

    [Fact]
    public void ShotAfterAKickOffEventCountsForNothingAtItsEnd()
    {
        // shot_match.lua with a NontimedKickOff (2) before player10's shot: a kick-off shot's end
        // reaches neither the match UI nor the camera and commentary.
        string kickOff = Path.Combine(Path.GetTempPath(), "kickoff_match.lua");
        File.WriteAllText(kickOff, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "lua", "coregame", "data", "shot_match.lua"))
            .Replace("{ t = 1, event = 4 },", "{ t = 1, event = 4 }, { t = 2, event = 2 },"));
        Start(kickOff, "", "touchshoot.lua");
        PlayUntil(5f);

        Assert.Equal("Goal", Run("return TouchShoot.result"));
        Assert.Equal("nil", Run("return BridgeLog.MatchUIDataBridge_OnShootBallFlyEnd"));
    }

    /// <summary>
    /// A swipe the touch-shoot rejects leaves it waiting: one shorter than a fifth of the screen, one
    /// that crosses itself on the way.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RejectedSwipeIsNoShot(bool loop)
    {
        Build("sample_match.lua");
        EngineHost.RunFrame();
        Transform rig = GameObject.Find("CameraRig").transform;
        rig.position = new Vector3(0f, 8f, -20f);
        rig.LookAt(new Vector3(0f, 0f, -50f));
        Transform ball = GameObject.Find("Ball").transform;
        ball.position = new Vector3(0f, 0.11f, -35f);
        ActionLayer.Action shoot = new ActionLayer.Action();
        shoot.athleteAction.shootAction.targetPosition = new Vector2(0f, -55f);
        FingerTest fingerTest = GameHub.GetInstance().fingerTest;
        fingerTest.OnTouchShootActivated(ball, shoot);
        EmulatorInput.GetInstance().SetIsTouchShoot(false);

        Camera camera = Camera.main;
        Vector2 from = camera.WorldToScreenPoint(ball.position);
        Vector2 to = camera.WorldToScreenPoint(new Vector3(0f, 1f, -55f));
        for (int i = 0; i <= 16; ++i)
        {
            float t = i / 16f;
            // The loop goes out to the side, comes back across its own start and on to the goal;
            // the short one stops a tenth of the way.
            Vector2 point = loop
                ? Vector2.Lerp(from, to, t) + new Vector2(Mathf.Sin(t * 4f * Mathf.PI), 0f) * 200f * (1f - t)
                : Vector2.Lerp(from, to, t * 0.1f);
            FingerGestures.SetInput(0, true, point);
            EngineHost.RunFrame();
        }
        FingerGestures.SetInput(0, false, loop ? to : Vector2.Lerp(from, to, 0.1f));
        EngineHost.RunFrame();

        Assert.True(fingerTest.touchable);
        Assert.False(EmulatorInput.GetInstance().GetIsTouchShoot());
    }

    [Fact]
    public void ManualPassChoiceIsWhatThePlayPlaysOn()
    {
        Start("manual_match.lua", "MANUAL_CHOICE = { type = 1, id = 8 } CHOICE_FRAMES = 10", "manual.lua");
        PlayUntil(4.29f);
        for (int i = 0; i < 5; i++)
        {
            EngineHost.RunFrame();
        }

        // The choice is offered, the clock waits for it and the candidates are tinted meanwhile.
        Assert.Equal("1", Run("return Manual.offered"));
        Assert.InRange(TimeLine.GetInstance().TLMatchTime(), 4.2f, 4.35f);
        Assert.Equal(0.5f, GameObject.Find("player9").GetComponentInChildren<Renderer>().materials[0].GetFloat("_ColorCoe"));
        Assert.NotEqual(0.5f, GameObject.Find("player10").GetComponentInChildren<Renderer>().materials[0].GetFloat("_ColorCoe"));

        PlayUntil(7f);
        Assert.Equal(1f, GameObject.Find("player9").GetComponentInChildren<Renderer>().materials[0].GetFloat("_ColorCoe"));
        Assert.Equal("8", Run("return Manual.passTo"));
        // The ManualOperate action starts at 4.4, after the offer at 4.3: it is offered once all the same.
        Assert.Equal("1", Run("return Manual.offered"));
        Assert.InRange(Vector3.Distance(Ball(), new Vector3(12f, 0.11f, 10.6f)), 0f, 1f);
    }
}
