/*
 * Static UI hooks for the match: lifecycle, shot flow, athlete actions, skills and buffs, manual
 * operation, touch shoot and pre-match state, tagged with a Lua script path and function prefix.
 * Every method body is empty, so within this code no UI is updated and no callback passed in is
 * invoked.
 */
using UnityEngine;
using ActionLayer;
using Valvalor.UnityFramework;
using AlgorithmLayer;
using Valvalor.UnityScriptableFramework;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Valvalor.UnityEx;
using AT;
using System;
using Action = ActionLayer.Action;
using Classes.Pb;
using MatchUIEvent;

[LuaBridgeAttribute(LuaScript = "coregame.bridge.MatchUIDataBridge", FunctionPrefix = "MatchUIDataBridge")]
public static class MatchUIData {
    /* match events */
    public static void OnMatchStart() {
    }

    public static void OnPlayerNameChangeMsg(int athleteId) {
    }

    /* shoot events */
    public static void OnShootBallFlyEnd(ShootResult shootResult) {
    }

    /* athlete action events */
    public static void OnPlayerActionStart(int id, int athleteId, int athleteActionType, float successProbability, Action action, string actionName) {
    }
    
    /// <summary>
    /// Takes the coach skill ids of both sides in one call.
    /// </summary>
    public static void OnCoachSkillCast(int playerCoachSkillId, int opponentCoachSkillId) {
    }

    public static void OnAthleteEffect(AthleteEffect effect) {
    }

    public static void OnAthleteSkill(AthleteSkill skill) {
    }

    public static void OnAthleteBuff(AthleteBuff buff) {
    }

    /* shoot result, actions icons display */
    public static void OnShootStart(int onfieldId, int athleteId, Action action, GameObject athleteObject) {
    }

    /// <summary>
    /// Takes the same pair that BallActionHandler.TryGetShootResult gives to the game event: the
    /// shooter's shoot action and the post-shoot result, whose target is already adjusted for a
    /// miss.
    /// </summary>
    public static void OnPostShoot(AthleteAction.Shoot shootAction, AthleteAction.PostShoot postShootAction) {
    }

    public static void OnShootBallFlyStart(int athleteId, GameObject athleteObject) {
    }
    
    /* Manual Operation, icons display */
    public static void OnManualOperateStart(int onfieldId, int athleteId, Action action, GameObject manualOperateAthleteObject) {
    }

    public static void OnManualOperateDisableUnselectedButtons() {
    }

    public static void OnManualOperateEnd() {
    }

    public static void OnShowMatchTips() {
    }

    public static void OnHideMatchTips()
    {
    }

    /* Touch Shoot, Manual Operation */
    public static void OnTouchShootActivated(System.Action callback) {
    }

    public static void OnTouchShootDeactivated() {
    }

    /// <summary>
    /// The callback is a System.Action delegate, not ActionLayer.Action, which the alias at the top
    /// binds to the plain name Action.
    /// </summary>
    public static void OnManualOperateActivated (System.Action callback) {
    }

    public static void OnManualOperateDeactivated () {
    }

    /* PreMatch Pause and Deployed UI Event control */
    public static void OnDisablePreMatch() {
    }

    public static void OnEnablePreMatch() {
    }

    public static void OnDeployedEvent () {
    }
}
