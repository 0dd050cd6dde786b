/*
 * Static entry points for action-layer events (match events, with-ball actions, shots, dead-ball
 * scenes, playback and free-fly ball contacts), tagged with a Lua script path and function prefix
 * through LuaBridgeAttribute. Every method body here is empty, so a call returns with no effect,
 * and the one method with a result returns a constant.
 */
using UnityEngine;
using ActionLayer;
using Valvalor.UnityLib;
using Valvalor.UnityScriptableFramework;
using Valvalor.UnityEx;
using AlgorithmLayer;
using Valvalor.UnityFramework;
using System;
using Action = ActionLayer.Action;
using Classes;

[LuaBridgeAttribute(LuaScript = "coregame.bridge.ActionLayerUtilsBridge", FunctionPrefix = "ActionLayerUtilsBridge")]
public static class ActionLayerUtils {
    public static void Start() {
    }

    public static void Destroy() {
    }

    public static void OnMatchEvent(MatchKeyFrame matchFrame, MatchEventType previousEventType) {
    }

    public static void OnNormalPlayOn(MatchKeyFrame matchFrame, MatchEventType previousEventType) {
    }

    public static void OnWithBallActionStart(int id, Action action) {
    }

    public static void InitBallAction(BallAction ballAction) {
    }

    /// <summary>
    /// Ignores both touch positions and always returns PassSimulatedDribble, so every gap between a
    /// last touch and the next first touch gets that pass type.
    /// </summary>
    public static BallAction.BallPass.BallPassType DecideInterDribblePassType(Vector3 currentLastTouchBallPos, Vector3 nextFirstTouchBallPos) {
        return BallAction.BallPass.BallPassType.PassSimulatedDribble;
    }

    public static void OnPostShoot(AthleteAction.PostShoot postShootAction) {
    }

    public static void OnDeadBallTimeEnd() {
    }

    public static void OnOneDeadBallTimeSceneStarts() {
    }

    public static void OnOneDeadBallTimeSceneEnd() {
    }

    public static void OnTouchShootComplete(int shooter, ShootPath shootPath, Action shootAction) {
    }

    public static void OnAutoShoot(int shooter, ShootPath shootPath, Action shootAction) {
    }

    public static void OnDemoMatchManualActionStarts(int id, Action action) {
    }

    public static void OnDemoMatchManualOperate(ManualOperateType operateType, int id) {
    }

    /// <summary>
    /// Takes the same arguments as the OnSaveBounceFreeFly call in BallActionHandler: the keeper
    /// transform position, the save action and the current ball position.
    /// </summary>
    public static void OnSaveBounceFreeFly(Vector3 gkPosition, Action saveAction, Vector3 ballPosition) {
    }

    public static void OnShootBallEnds(BallShoot ballShoot, Vector3 ballPosition, Vector3 lastBallPosition) {
    }

    public static void InitPlaybackClip(float startTime, MatchEventType startMatchEventType, BallAction.BallPass lastPass, float shootStartTime) {
    }

    public static void OnLastPassInPlayback() {
    }

    public static void OnPlaybackEnds() {
    }

    public static void OnPlaybackClipEnds() {
    }

    public static void OnFreeFlyBallBounceOnGround(FreeFlyBall freeFlyBall) {
    }

    /// <summary>
    /// BallFreeFlyController passes a same-named method on ActionLayerUtilsLuaBridge Back, Up or
    /// Side from its goal check and AdBoard from its ad-board check, never Invalid.
    /// </summary>
    public static void OnFreeFlyBallHitCollider(FreeFlyBall freeFlyBall, BallFreeFlyController.GoalCollider collider) {
    }
    
    public static void TestDeadBallTimeScene(string sceneType, int index, float positionX, float positionZ) {
    }
}
