using System;
using ActionLayer;
using UnityEngine;
using Xunit;
using static TestLua;

/// <summary>
/// Swipe-to-shoot: fingers fed through FingerGestures.SetInput are read by the detectors in the
/// frame loop, against a camera behind the ball, a ball collider and the goal plane at z = -55.
/// </summary>
public class TouchTests : IDisposable
{
    public void Dispose()
    {
        MatchScene.Close();
    }

    static Camera camera;
    static Transform ball;
    static Transform canvas;

    static void BuildPitch()
    {
        LayerMask.layerNames[10] = "Ball";

        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        camera = cameraObject.AddComponent<Camera>();
        cameraObject.transform.position = new Vector3(0, 8, -20);
        cameraObject.transform.LookAt(new Vector3(0, 0, -50));

        GameObject ballObject = new GameObject("Ball");
        ballObject.layer = 10;
        ballObject.AddComponent<SphereCollider>().radius = 0.5f;
        ball = ballObject.transform;
        ball.position = new Vector3(0, 0.11f, -35);

        GameObject goalPlane = new GameObject("GoalPlane");
        goalPlane.transform.position = new Vector3(0, 0, -55);
        goalPlane.AddComponent<BoxCollider>().size = new Vector3(30, 8, 0.01f);

        GameObject canvasObject = new GameObject("Canvas");
        canvasObject.AddComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        canvas = canvasObject.transform;
    }

    /// <summary>
    /// A bent swipe of 8 moves from the ball to the screen point of target, then the finger is lifted.
    /// </summary>
    static void Swipe(Vector3 target)
    {
        Vector2 from = camera.WorldToScreenPoint(ball.position);
        Vector2 to = camera.WorldToScreenPoint(target);
        Vector2 side = new Vector2(to.y - from.y, from.x - to.x) * 0.15f;
        for (int i = 0; i <= 8; ++i)
        {
            float t = i / 8f;
            FingerGestures.SetInput(0, true, Vector2.Lerp(from, to, t) + side * Mathf.Sin(t * Mathf.PI));
            EngineHost.RunFrame();
        }
        FingerGestures.SetInput(0, false, to);
        EngineHost.RunFrame();
    }

    static FingerTest ActivateFingerTest()
    {
        BuildPitch();
        GameHub hub = new GameObject("GameHub").AddComponent<GameHub>();
        hub.goal1 = new GameObject("Goal1").transform;
        hub.goal2 = new GameObject("Goal2").transform;

        FingerTest fingerTest = new GameObject("FingerTest").AddComponent<FingerTest>();
        fingerTest.canvas = canvas;
        fingerTest.lineRenderer = new GameObject("Line").AddComponent<LineRenderer>();
        fingerTest.AddBallEffect(new GameObject("Pool"), new GameObject("BallEffect"), new GameObject("BallPool"));
        EngineHost.RunFrame();

        ActionLayer.Action shoot = new ActionLayer.Action();
        shoot.athleteAction.athleteActionType = AthleteAction.ActionType.Shoot;
        shoot.athleteAction.shootAction.targetPosition = new Vector2(-2, -55);
        fingerTest.OnTouchShootActivated(ball, shoot);
        return fingerTest;
    }

    [Fact]
    public void SwipeOverTheGoalIsNoShotAndTheTimeRunsOut()
    {
        FingerTest fingerTest = ActivateFingerTest();
        EmulatorInput.GetInstance().SetIsTouchShoot(true);

        Swipe(new Vector3(0, 12, -55));
        Assert.True(fingerTest.touchable);

        for (int i = 0; i < fingerTest.touchShootSeconds * 30 + 2; ++i)
        {
            EngineHost.RunFrame();
        }
        Assert.False(fingerTest.touchable);
        Assert.False(EmulatorInput.GetInstance().GetIsTouchShoot());
    }

    /// <summary>
    /// On a screen of one or two pixels per canvas unit: the canvas keeps its design size, so the
    /// same swipe is as long a share of it on a high-density screen.
    /// </summary>
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void GachaSwipeCallsItsLuaBehaviourOnlyWhenItEndsInTheGoal(int pixelsPerUnit)
    {
        Run("gachaShots = 0 package.loaded['ui.gacha.GachaShoot'] = { OnShootEndCallback = function(self, path) gachaShots = gachaShots + 1 end }");
        GachaFingerTest gacha = GachaScene.Build();
        RectTransform canvasRect = gacha.canvas.GetComponent<RectTransform>();
        canvasRect.sizeDelta = canvasRect.sizeDelta / pixelsPerUnit;
        camera = Camera.main;
        ball = gacha.ball;
        EngineHost.RunFrame();

        Swipe(new Vector3(0, 12, -55));
        Assert.Equal("0", Run("return gachaShots"));

        Swipe(new Vector3(-2, 0.5f, -55));
        Assert.Equal("1", Run("return gachaShots"));
    }
}
