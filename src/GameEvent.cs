/*
 * Receives action-layer events during a match and relays them to Lua bridges for UI, camera,
 * upper-body and action-layer handling, and to commentary. It keeps the latest match event type,
 * which OnShootBallFlyEnd uses to ignore kickoff shots, along with manual-operate touch state.
 * When a touch shot completes or times out, a demo match hands the shot to the action-layer
 * bridge. Otherwise the result goes into the emulator input and the data provider is resumed with
 * Continue. Manual-operate completion and timeout likewise resume the data provider only outside
 * demo matches.
 */
using UnityEngine;
using ActionLayer;
using System;

public class GameEvent
{
    #region 静态常量
    public static readonly float ABOUT_TO_SHOOT_EVENT_TRIGGER_LEAD = 0.3f;
    public static readonly float SHOOT_ACTION_START_EVENT_TRIGGER_LEAD = 0.1f;
    public static readonly float SHOOT_END_EVENT_DELAY = 0.2f;
    #endregion
    #region 成员变量
    /// <summary>
    /// Set from every match key frame and compared against NontimedKickOff when a shot's flight
    /// ends.
    /// </summary>
    private MatchEventType matchEvent;
    public bool inManualOperateTouch = false;
    /// <summary>
    /// Starts as Invalid. OnBallActionStart compares it with Dribble and passes the result to the
    /// manual-operate dribble camera call.
    /// </summary>
    public ActionLayer.ManualOperateType latestManualOperateType = ActionLayer.ManualOperateType.Invalid;
    #endregion
    public GameEvent() { }
    #region 比赛事件类消息
    public void OnMatchEvent(MatchKeyFrame frame, MatchEventType previousMatchEventType)
    {
        matchEvent = frame.MatchEvent;
        // Updated before the bridge calls, so GameHub already holds this frame's info while they
        // run.
        GameHub.GetInstance().matchInfo = frame.MatchInfo;
        ActionLayerUtilsLuaBridge.OnMatchEvent(frame, previousMatchEventType);
        // 评论 - 比赛事件消息
        CommentaryBridge.OnEvent(-1, frame);
    }
    #endregion

    public void OnBallOwnerUpdate(int onfieldId)
    {
        GameHub gameHub = GameHub.GetInstance();
        // Ids below PlayersOnCourtOneTeam count as the player's team. For example, with N per
        // team, ids 0 to N-1 are the player's and N upward are the opponent's.
        gameHub.isBallOwnerByPlayer = (onfieldId < Constants.PlayersOnCourtOneTeam);
        MatchUIDataLuaBridge.OnPlayerNameChangeMsg(gameHub.GetAthleteId(onfieldId));
    }
    /**
     * 无人持球阶段事件
     * 包括运球预测和预传球预测的信息
     */
    public void OnBallActionStart(BallSegment segment)
    {
        // While the touch finger is touchable the camera is left alone. In the manual-operate
        // view, only dribble, prepass and pass segments reach the camera, and other types do
        // nothing there.
        if (!GameHub.GetInstance().fingerTest.touchable)
        {
            if (TeamStateManager.GetInstance().inManualOperateView)
            {
                switch (segment.ballActionType)
                {
                    case BallAction.BallActionType.Dribble:
                        CameraCtrlUtilsLuaBridge.OnManualOperateViewDribble(segment, latestManualOperateType == ManualOperateType.Dribble);
                        break;
                    case BallAction.BallActionType.Prepass:
                        CameraCtrlUtilsLuaBridge.OnManualOperateViewPrepass(segment);
                        break;
                    case BallAction.BallActionType.Pass:
                        CameraCtrlUtilsLuaBridge.OnManualOperateViewPass(segment);
                        break;
                }
            }
            else
            {
                CameraCtrlUtilsLuaBridge.OnBallActionStart(segment);
            }
        }
    }

    public void CheckBroadcastSpotSwitch(BallSegment segment)
    {
        CameraCtrlUtilsLuaBridge.CheckBroadcastSpotSwitch(segment);
    }

    public void OnNormalPlayOnStarts(int ballOwner, MatchEventType previousMatchEventType)
    {
        CameraCtrlUtilsLuaBridge.SetCameraByMatchEvent(previousMatchEventType, ballOwner);
    }

    public void OnAboutToShoot(int shooter, Vector3 ballPositionOnShoot, Vector3 playerPositionOnShoot)
    {
        CameraCtrlUtilsLuaBridge.OnShootViewStart(ballPositionOnShoot, playerPositionOnShoot);
    }
    /**
    * 射门开始阶段事件
    * @param shootAction 射门action
    */
    public void OnShootActionStart(int shooter, ActionLayer.Action shoot)
    {
        GameHub gameHub = GameHub.GetInstance();
        // Stored on GameHub so touch-shoot completion and timeout can later pass the same action
        // to the bridge.
        gameHub.shootAction = shoot;
        int athleteId = gameHub.GetAthleteId(shooter);
        GameObject player = gameHub.GetPlayerTransform(shooter).gameObject;
        MatchUIDataLuaBridge.OnShootStart(shooter, athleteId, shoot, player);
    }
    public void OnTouchShootComplete(ShootPath shootPath)
    {
        GameHub gameHub = GameHub.GetInstance();
        if (gameHub.isDemoMatch)
        {
            ActionLayerUtilsLuaBridge.OnTouchShootComplete(gameHub.GetShooter(), shootPath, gameHub.shootAction);
        }
        else
        {
            // World x goes to the X setters, world z to the Y setters and world y to the height
            // setter.
            EmulatorInput.GetInstance().SetShootTargetPositionX(shootPath.endPosition.x);
            EmulatorInput.GetInstance().SetShootTargetPositionY(shootPath.endPosition.z);
            EmulatorInput.GetInstance().SetShootTargetPositionHeight(shootPath.endPosition.y);
            EmulatorInput.GetInstance().SetShootControlPointX(shootPath.controlPoint.x);
            EmulatorInput.GetInstance().SetShootControlPointY(shootPath.controlPoint.z);
            EmulatorInput.GetInstance().SetFlyDuration(shootPath.flyDuration);
            EmulatorInput.GetInstance().SetIsShootHigh(ActionUtils.IsShootHigh(shootPath.endPosition.y));
            EmulatorInput.GetInstance().SetIsTouchShoot(true);
            Debug.Log("DataProvider continue on TouchShootComplete");
            // Resumes only after every shot field is set, so the data provider continues with the
            // touch result.
            DataProvider.Continue();
        }
    }
    public void OnTouchShootTimeout(ShootPath shootPath)
    {
        GameHub gameHub = GameHub.GetInstance();
        if (gameHub.isDemoMatch)
        {
            ActionLayerUtilsLuaBridge.OnAutoShoot(gameHub.GetShooter(), shootPath, gameHub.shootAction);
        }
        else
        {
            // Only the touch flag is cleared. No path fields are written before resuming.
            EmulatorInput.GetInstance().SetIsTouchShoot(false);
            Debug.Log("DataProvider continue on TouchShootTimeout");
            DataProvider.Continue();
        }
    }

    /**
    * 射门结束阶段事件
    * @param shoot 射门的action (包含触屏射门结束后的修正)
    * @param postShoot 射门之后实际结果
    */
    public void OnPostShoot(AthleteAction.Shoot shoot, AthleteAction.PostShoot postShoot)
    {
        MatchUIDataLuaBridge.OnPostShoot(shoot, postShoot);
        ActionLayerUtilsLuaBridge.OnPostShoot(postShoot);
    }
    public void OnShootBallFlyEnd(BallShoot ballShoot, AthleteAction.PostShoot postShoot)
    {
        if (matchEvent == MatchEventType.NontimedKickOff)
        {
            // kickoff射门不生效
            return;
        }
        // Placed after the kickoff check, so a kickoff shot leaves inShooting unchanged.
        TeamStateManager.GetInstance().inShooting = false;
        GameHub gameHub = GameHub.GetInstance();
        MatchUIDataLuaBridge.OnShootBallFlyEnd(ballShoot.shootResult);
        CameraCtrlUtilsLuaBridge.OnShootViewEnd(ballShoot.shootResult);

        int shooterAthleteId = gameHub.GetAthleteId(gameHub.GetShooter());
        // Fills the opposing keeper's save action with this shot's start, control and end points
        // and its goal probability, then passes that action to commentary under the keeper's
        // athlete id.
        int goalKeeperId = GameHub.GetOpponentGoalKeeper(gameHub.GetShooter());
        ActionLayer.Action saveAction = GameHub.GetInstance().GetPlayerActionExecutor(goalKeeperId).saveAction;
        saveAction.athleteAction.saveAction.shooterAthleteId = shooterAthleteId;
        saveAction.athleteAction.saveAction.shootStartPosition = ballShoot.startPoint;
        saveAction.athleteAction.saveAction.shootControlPoint = ballShoot.projectedControlPoint;
        saveAction.athleteAction.saveAction.shootEndPosition = ballShoot.endPoint;
        saveAction.athleteAction.saveAction.goalProbability = postShoot.goalProbability;
        int athleteId = gameHub.GetAthleteId(goalKeeperId);
        CommentaryBridge.OnEvent(athleteId, saveAction);
    }
    public void OnPlayerActionStart(int id, ActionLayer.Action action)
    {
        GameHub gameHub = GameHub.GetInstance();
        int athleteId = gameHub.GetAthleteId(id);
        AthleteAction.ActionType actionType = action.athleteAction.athleteActionType;
        // Only pass and dribble carry a success probability. Every other action type reports 0.
        float probability = 0;
        if (actionType == AthleteAction.ActionType.Pass)
        {
            probability = action.athleteAction.passAction.successProbability;
        }
        else if (actionType == AthleteAction.ActionType.Dribble)
        {
            probability = action.athleteAction.dribbleAction.successProbability;
        }
        string actionName = ActionHashMap.GetInstance().GetNameByHash(action.nameHash);
        MatchUIDataLuaBridge.OnPlayerActionStart(id, athleteId, (int)actionType, probability, action, actionName);
        // Commentary is also skipped when the action has no athlete part.
        if (action.hasAthleteAction() && action.athleteAction.athleteActionType != AthleteAction.ActionType.Save &&
            action.athleteAction.athleteActionType != AthleteAction.ActionType.Move)
        {
            // Save和Move不需要播放评论
            CommentaryBridge.OnEvent(athleteId, action);
        }
    }
    #region 射门飞行阶段事件
    public void OnShootStart(BallShoot shoot)
    {
        GameHub gameHub = GameHub.GetInstance();
        // The finger path is hidden and cleared as soon as the ball is in flight.
        gameHub.fingerTest.gameObject.SetActive(false);
        gameHub.fingerTest.RemovePath();
        int athleteId = gameHub.GetAthleteId(shoot.shooterId);
        GameObject player = gameHub.GetPlayerTransform(shoot.shooterId).gameObject;
        MatchUIDataLuaBridge.OnShootBallFlyStart(athleteId, player);
        // 评论 - 射门
        CommentaryBridge.OnEvent(-3, shoot);
    }
    #endregion
    #region 传球事件
    /// <summary>
    /// Commentary gets a fixed negative first argument here instead of an athlete id, as do match
    /// events and shot starts, each with its own value.
    /// </summary>
    public void OnPassStart(BallAction.BallPass pass)
    {
        // 评论 - 传球
        CommentaryBridge.OnEvent(-2, pass);
    }
    #endregion
    #region 人工操作事件
    public void OnManualOperateActionStart(int id, ActionLayer.Action manualOperate)
    {
        GameHub gameHub = GameHub.GetInstance();
        int athleteId = gameHub.GetAthleteId(id);
        GameObject player = gameHub.GetPlayerTransform(id).gameObject;
        // The UI receives id + 1, while the camera, upper-body and demo bridges receive id
        // unchanged.
        MatchUIDataLuaBridge.OnManualOperateStart(id + 1, athleteId, manualOperate, player);
        CameraCtrlUtilsLuaBridge.OnManualOperateViewStart(player.transform.position, manualOperate);
        PlayerUpperBodyUtilsLuaBridge.OnManualOperateStart(id, manualOperate);
        if (gameHub.isDemoMatch)
        {
            ActionLayerUtilsLuaBridge.OnDemoMatchManualActionStarts(id, manualOperate);
        }
    }
    public void OnCameraFingerRotate(Vector2 fingerMoveDeltaPosition)
    {
        CameraCtrlUtilsLuaBridge.OnFingerRotate(fingerMoveDeltaPosition);
    }
    public void OnTouchManualOperateComplete()
    {
        ClearTouchManual();
    }
    public void OnTouchManualOperateTimeout()
    {
        // A timeout falls back to Auto before the shared cleanup runs.
        EmulatorInput.GetInstance().SetManualOperateType(ManualOperateType.Auto);
        ClearTouchManual();
    }
    /// <summary>
    /// Shared by completion and timeout. It disables the unselected buttons, flags the timeline to
    /// resume from the manual-operate view and ends the touch state.
    /// </summary>
    private void ClearTouchManual()
    {
        MatchUIDataLuaBridge.OnManualOperateDisableUnselectedButtons();
        TimeLine.GetInstance().IsWaitingResumeFromManualOperateView = true;
        inManualOperateTouch = false;
        // Demo matches do not resume the data provider here.
        if (!GameHub.GetInstance().isDemoMatch)
        {
            Debug.Log("DataProvider continue on ClearTouchManual");
            DataProvider.Continue();
        }
    }
    #endregion
}
