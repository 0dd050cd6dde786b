// The host's part: the gacha screen's swipe-to-shoot scene built in code as its Unity scene holds it.
using UnityEngine;
using Valvalor.UnityFramework;

public static class GachaScene
{
    /// <summary>
    /// A camera behind the ball facing the goal, the ball's touch collider (layer "Ball"), the goal
    /// plane on the goal line at z = -55, the screen-sized canvas and GachaFingerTest with its path
    /// lines and effects, bound to the gacha screen's Lua behaviour "ui.gacha.GachaShoot" (the gacha
    /// script defines it and enables the touch). The host's touch screen (Lua Touch) feeds the fingers.
    /// </summary>
    public static GachaFingerTest Build()
    {
        LayerMask.layerNames[10] = "Ball";
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 8f, -20f);
        camera.transform.LookAt(new Vector3(0f, 0f, -50f));

        GameObject ball = new GameObject("Ball");
        ball.layer = 10;
        ball.AddComponent<SphereCollider>().radius = 0.5f;
        ball.transform.position = new Vector3(0f, Constants.BallRadius, -35f);
        GameObject goal = new GameObject("GoalPlane");
        goal.transform.position = new Vector3(0f, 0f, -55f);
        goal.AddComponent<BoxCollider>().size = new Vector3(30f, 8f, 0.01f);
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        canvas.AddComponent<Canvas>();

        GachaFingerTest gacha = new GameObject("GachaFingerTest").AddComponent<GachaFingerTest>();
        gacha.canvas = canvas.transform;
        gacha.ball = ball.transform;
        gacha.goal = goal.transform;
        gacha.lineRenderer = new GameObject("Line").AddComponent<LineRenderer>();
        gacha.refinedLineRenderer = new GameObject("RefinedLine").AddComponent<LineRenderer>();
        gacha.debugLineRenderer = new GameObject("DebugLine").AddComponent<LineRenderer>();
        gacha.effectShootArea = new GameObject("ShootAreaEffect");
        gacha.effectShoot = new GameObject("ShootBallEffect");
        gacha.effectShootSelect = new GameObject("ShootSelectEffect");
        gacha.luaComp = gacha.gameObject.AddComponent<CapsUnityLuaBehav>();
        gacha.luaComp.LuaModule = "ui.gacha.GachaShoot";
        gacha.EnableTouch();
        TouchScreen.Register(UnityLua.GlobalLua.L);
        return gacha;
    }
}
