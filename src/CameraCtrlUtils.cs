/*
 * Static camera hooks for ball segments, match events, the shoot view and the manual-operation
 * view, tagged with a Lua script path and prefix through LuaBridgeAttribute. Every body is empty,
 * so calls change no camera state here.
 */
using UnityEngine;
using ActionLayer;
using Valvalor.UnityFramework;
using Valvalor.UnityEx;

[LuaBridgeAttribute(LuaScript = "coregame.bridge.CameraCtrlUtilsBridge", FunctionPrefix = "CameraCtrlUtilsBridge")]
public static class CameraCtrlUtils {
    public static void OnBallActionStart (BallSegment segment) {
    }

    public static void SetNormalPlayBackBroadcast () {
    }

    public static void SetCameraByMatchEvent (MatchEventType eventType, int ballOwner) {
    }

    public static void SetPlayBackCameraByMatchEvent(MatchEventType eventType, int ballOwner) {
    }

    /* shoot view */
    public static void OnShootViewStart (Vector3 ballPositionOnShoot, Vector3 playerPositionOnShoot) {
    }

    public static void OnShootViewEnd (ShootResult shootResult) {
    }

    public static void CheckBroadcastSpotSwitch (BallSegment segment) {
    }
    
    /* manual operation view */
    public static void OnManualOperateViewStart (Vector3 manualPlayerPosition, Action action) {
    }

    public static void OnManualOperateViewPass (BallSegment segment) {
    }

    public static void OnManualOperateViewDribble (BallSegment segment, bool isNextActionDribble) {
    }

    public static void OnManualOperateViewPrepass (BallSegment segment) {
    }

    /// <summary>
    /// Receives a screen-space finger delta as a Vector2, not a world position.
    /// </summary>
    public static void OnFingerRotate (Vector2 fingerMoveDeltaPosition) {
    }
}
