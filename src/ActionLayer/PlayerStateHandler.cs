/*
 * Drives one player's base-layer Animator state from a buffered queue of actions. While stopped,
 * each UpdateFunction tries to pull an action and start it. While running, each UpdateFunction
 * reads the layer 0 state, sends first and last ball-touch notices to the executor, and switches
 * to the peeked next action once the timeline reaches that action's start time. A switch either
 * plays or cross-fades the new state, and it alternates with a duplicate state when the same
 * action follows itself. The playback and reset entry points set the status and flags directly;
 * the reset path makes the next fetch from the buffer a forced one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ActionLayer
{
    public class PlayerStateHandler : IBehaviorScheduler
    {
        /// <summary>
        /// Selects the queue: an id below PlayersOnCourtOneTeam indexes the own team's queue,
        /// otherwise the opponent queue at id minus that count.
        /// </summary>
        private int id;
        private Animator anim;
        private PlayerActionExecutor actionExecutor;

        private ActionBuffer actionBuffer;
        /// <summary>
        /// Starts as default(Action), whose nameHash of 0 is treated as the idle action throughout.
        /// </summary>
        private Action currentAction;
        /// <summary>
        /// Filled as an out parameter by PeekNextAction and only trusted while isNextActionReady is
        /// true.
        /// </summary>
        private Action nextAction;

        public Vector3 targetPositionTemp = Vector3.zero, towardPositionTemp = Vector3.zero;

        /// <summary>
        /// Stop means no action is being tracked, so UpdateFunction keeps trying to start one;
        /// Running means the animator state is checked each frame.
        /// </summary>
        private ExecutionStatus status;

        /// <summary>
        /// 当前帧的NT值
        /// </summary>
        public float normalizedTime;
        /// <summary>
        /// 上一帧的NT值
        /// </summary>
        private float previousNT;

        /// <summary>
        /// 由脚本强制广播ACCaller做下一步动作的决策并让动作排队模块强制返回下一个行为（队列为空则返回Idle）
        /// </summary>
        private bool forceFetch;

        /// <summary>
        /// 下一个动作已经准备好
        /// </summary>
        private bool isNextActionReady;
        /// <summary>
        /// 已经过了第一次触球时间点
        /// </summary>
        private bool hasPassedFTB;
        /// <summary>
        /// 已经过了最后一次触球时间点
        /// </summary>
        private bool hasPassedLTB;
        /// <summary>
        /// 动作已经切出
        /// </summary>
        private bool hasDoneTransition;


        // for performance improvement, initate only once
        private ActionHashMap actionMap;
        private PlaybackCenter playbackCenter;

        /// <summary>
        /// The buffer must be bound before anything is fetched, so it is created first; the
        /// singletons are cached once.
        /// </summary>
        internal PlayerStateHandler(int id, Animator anim, PlayerActionExecutor actionExecutor)
        {
            this.id = id;
            this.anim = anim;
            this.actionExecutor = actionExecutor;
            InitActionBuffer();
            currentAction = default(Action);
            nextAction = default(Action);
            status = ExecutionStatus.Stop;
            normalizedTime = 0f;
            previousNT = 0f;
            forceFetch = false;
            InitTransitionRelatedBooleans();
            // for performance improvement, initate only once
            actionMap = ActionHashMap.GetInstance();
            playbackCenter = PlaybackCenter.GetInstance();
        }

        public enum ExecutionStatus { Stop, Running }


        public ActionBuffer ActionBuffer
        {
            get { return actionBuffer; }
        }
        public Action CurrentAction
        {
            get { return currentAction; }
        }
        public Action NextAction
        {
            get { return nextAction; }
        }

        /// <summary>
        /// Example: an id equal to PlayersOnCourtOneTeam maps to opponent queue index 0.
        /// </summary>
        private void InitActionBuffer()
        {
            if (id < Constants.PlayersOnCourtOneTeam)
                actionBuffer = new ActionBuffer(DataProvider.playerActionQueue[id]);
            else
                actionBuffer = new ActionBuffer(DataProvider.opponentActionQueue[id - Constants.PlayersOnCourtOneTeam]);
        }

        private void InitTransitionRelatedBooleans()
        {
            isNextActionReady = false;
            hasPassedFTB = false;
            hasPassedLTB = false;
            hasDoneTransition = false;
        }

        public void UpdateFunction()
        {
            if (status == ExecutionStatus.Stop)
            {
                TryStartNewAction();
            }
            else
            {
                CheckActionRunningStatus();
            }
        }

        public void LateUpdateFunction()
        {
        }


        public void FixedUpdateFunction()
        {
        }

        #region Action Updating
        /// <summary>
        /// 开始执行新动作
        /// </summary>
        private void TryStartNewAction()
        {
            if (ToNextAction())
            {
                status = ExecutionStatus.Running;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the buffer yields no action. forceFetch is
        /// cleared only on success, so a forced fetch is repeated every frame until one succeeds.
        /// </summary>
        private bool ToNextAction()
        {
            Action next;
            if (actionBuffer.TryGetNextAction(out next, forceFetch))
            {
                if (forceFetch) forceFetch = false;

                // Must run before InitCurrentAction, because it compares the outgoing
                // currentAction with next to decide the duplicate state.
                HandleActionTransition(next);

                InitCurrentAction(next);
                return true;
            }
            return false;
        }

        /// <summary>
        /// After a ZOMBIE_MOVE action the next state is always played directly and never as a
        /// duplicate.
        /// </summary>
        private void HandleActionTransition(Action next)
        {
            if (currentAction.nameHash == ActionHashMap.ZOMBIE_MOVE_NAME_HASH)
            {
                PlayNextAction(next, false);
            }
            else
            {
                bool duplicate = currentAction.nameHash == next.nameHash;
                // Repeats alternate: for A then A the parameter is false, so the duplicate state
                // plays and the parameter becomes true. A third A then sees true and plays the
                // original state again.
                duplicate &= !anim.GetBool(Constants.ACDuplicateParameter);
                // transitionDuration==0 means no cross fade, 1 means be invalid
                // nameHash==0 means idle action
                if (next.transitionDuration == 0 || next.transitionDuration == 1 || next.nameHash == 0)
                {
                    PlayNextAction(next, duplicate);
                }
                else
                {
                    CrossFadeToNextAction(next, duplicate);
                }
            }
        }

        /// <summary>
        /// status is still Stop when this is called from TryStartNewAction, because Running is set
        /// afterwards, so startFromStop is true only for the first action after a stop. Resetting
        /// the flags also clears isNextActionReady, which makes PeekNextAction look again for the
        /// new action.
        /// </summary>
        private void InitCurrentAction(Action next)
        {
            currentAction = next;

            if (playbackCenter.InRecordMode()) playbackCenter.RecordAction(id, currentAction);
            InitTransitionRelatedBooleans();

            if (actionExecutor != null)
            {
                actionExecutor.NotifyNewActionStart(status == ExecutionStatus.Stop);
            }
        }

        /// <summary>
        /// The idle case plays IDLE_NAMEHASH whatever duplicate is, but the parameter is still
        /// written from duplicate.
        /// </summary>
        private void PlayNextAction(Action next, bool duplicate)
        {
            if (next.nameHash == 0)
            {
                anim.Play(ActionHashMap.IDLE_NAMEHASH);
            }
            else if (duplicate)
            {
                anim.Play(actionMap.GetDuplicateStateNameHashByOriginStateNameHash(next.nameHash));
            }
            else
            {
                anim.Play(next.nameHash);
            }
            anim.SetBool(Constants.ACDuplicateParameter, duplicate);
        }
        /// <summary>
        /// Cross-fades on layer 0, using the action's transitionDuration as the Animator's
        /// normalized transition length.
        /// </summary>
        private void CrossFadeToNextAction(Action next, bool duplicate)
        {
            if (duplicate)
            {
                anim.CrossFade(actionMap.GetDuplicateStateNameHashByOriginStateNameHash(next.nameHash), next.transitionDuration, 0);
            }
            else
            {
                anim.CrossFade(next.nameHash, next.transitionDuration, 0);
            }
            anim.SetBool(Constants.ACDuplicateParameter, duplicate);
        }

        /// <summary>
        /// A drop in normalized time means the state restarted, so the base resets to 0. For
        /// example, previous 0.9 and now 0.1 gives 0.1 rather than -0.8.
        /// </summary>
        private float CalculateDeltaNT(AnimatorStateInfo info)
        {
            normalizedTime = info.normalizedTime;
            if (previousNT > normalizedTime)
                previousNT = 0f;
            return normalizedTime - previousNT;
        }

        /// <summary>
        /// 监测动作当前执行状态
        /// </summary>
        private void CheckActionRunningStatus()
        {
            // If layer 0 already shows a state other than the current action or its duplicate, the
            // whole frame is skipped and previousNT is left as it was; an idle current action
            // (hash 0) is never skipped.
            AnimatorStateInfo info = anim.GetAnimatorStateInfoNextPreferred(0);

            // 从本当前帧开始是一个新动作，直接返回
            if (currentAction.nameHash != 0 && 
                info.nameHash != currentAction.nameHash &&
                info.nameHash != actionMap.GetDuplicateStateNameHashByOriginStateNameHash(currentAction.nameHash))
            {
                return;
            }

            float deltaNT = CalculateDeltaNT(info);

            if (currentAction.isWithBallAction)
            {
                CheckTouchBallDuringRunning();
            }

            CheckTransitionDuringRunning();

            // Stored only after the checks, so the next frame's delta is measured from this frame.
            previousNT = normalizedTime;
        }

        /// <summary>
        /// Each notice fires at most once per action, because hasPassedFTB and hasPassedLTB are
        /// reset only when a new action starts or playback begins.
        /// </summary>
        private void CheckTouchBallDuringRunning()
        {
            // check FTB 
            if (!hasPassedFTB && normalizedTime >= currentAction.firstBallOffset.normalizedTime)
            {
                if (actionExecutor != null)
                {
                    actionExecutor.NotifyFirstTouchBall();
                }
                hasPassedFTB = true;
            }
            // check LTB
            if (!hasPassedLTB)
            {
                // shoot 动作忽略动画NT，直接以当前TL时间判断
                if(currentAction.athleteAction.athleteActionType == AthleteAction.ActionType.Shoot)
                {
                    // For a Shoot action the last touch is tied to timeline time from
                    // GetLastBallTime instead of animation progress.
                    if (TimeLine.GetInstance().TLTime() >= currentAction.GetLastBallTime())
                    {
                        if (actionExecutor != null)
                        {
                            actionExecutor.NotifyLastTouchBall();
                        }
                        hasPassedLTB = true;
                    }
                }
                else if (normalizedTime >= currentAction.lastBallOffset.normalizedTime)
                {
                    if (actionExecutor != null)
                    {
                        actionExecutor.NotifyLastTouchBall();
                    }
                    hasPassedLTB = true;
                }
            }
        }

        /// <summary>
        /// A switch needs a ready next action, no switch yet for this action, and timeline time at
        /// or past the next action's start frame.
        /// </summary>
        private void CheckTransitionDuringRunning()
        {
            if (PeekNextAction() && !hasDoneTransition 
                && TimeLine.GetInstance().TLTime() >= nextAction.actionStartFrame.time)
            {
                // When a with-ball action is cut before its last touch, the notice is sent here,
                // so the executor still gets it once.
                if (currentAction.isWithBallAction && !hasPassedLTB)
                {
                    if (actionExecutor != null)
                    {
                        actionExecutor.NotifyLastTouchBall();
                    }
                    hasPassedLTB = true;
                }

                // If ToNextAction fails, this stays true and blocks further switches until a new
                // action starts; on success InitCurrentAction clears it.
                hasDoneTransition = true;

                ToNextAction();
            }
        }
        #endregion


        #region Playback
        /// <summary>
        /// 重播开始时，经过回溯查找，需要重新开始当前动作正在播放的动作
        /// </summary>
        internal void StartPlayback(Action _currentAction, float _normalizedTime, List<Action> actions)
        {
            // The player animator controller is restored first, so the Play call below resolves
            // the recorded state hashes.
            if (anim.runtimeAnimatorController != GameHub.GetInstance().playerAnimatorController)
            {
                anim.runtimeAnimatorController = GameHub.GetInstance().playerAnimatorController;
            }
            currentAction = _currentAction;
            // Restarts the recorded action on layer 0 at the resume point; nameHash 0 is the idle
            // action, played as its idle state.
            anim.Play(currentAction.nameHash == 0 ? ActionHashMap.IDLE_NAMEHASH : currentAction.nameHash, 0, _normalizedTime);
            status = ExecutionStatus.Running;
            normalizedTime = _normalizedTime;
            // Equal values make the first delta after resuming 0.
            previousNT = normalizedTime;

            forceFetch = false;
            isNextActionReady = false;
            // Touch points already passed are marked so they do not fire again. Example: resume at
            // 0.5 with first touch 0.3 and last touch 0.7 gives FTB passed and LTB pending.
            hasPassedFTB = currentAction.isWithBallAction && _normalizedTime > _currentAction.firstBallOffset.normalizedTime;
            hasPassedLTB = currentAction.isWithBallAction && _normalizedTime > _currentAction.lastBallOffset.normalizedTime;
            hasDoneTransition = false;

            actionBuffer.StartPlayback(actions);
        }

        internal void StopPlayback()
        {
            actionBuffer.StopPlayback();
        }
        #endregion

        /// <summary>
        /// 一次行网球结束或者回合结束时重置动画参数
        /// </summary>
        internal void DoReset()
        {
            // Leaves the animator idle and the status Stop. The next UpdateFunction therefore
            // calls TryStartNewAction with a forced fetch, and it keeps forcing until the buffer
            // returns an action.
            if (anim.runtimeAnimatorController != GameHub.GetInstance().playerAnimatorController)
            {
                anim.runtimeAnimatorController = GameHub.GetInstance().playerAnimatorController;
            }
            anim.Play(ActionHashMap.IDLE_NAMEHASH);
            status = ExecutionStatus.Stop;
            forceFetch = true;
        }

        /// <summary>
        /// The result is cached in isNextActionReady until the next action switch clears it. A
        /// ManualOperate action at the head blocks the peek.
        /// </summary>
        internal bool PeekNextAction()
        {
            if (isNextActionReady) return true;

            do
            {
                isNextActionReady = actionBuffer.TryPeekNextAction(out nextAction);

                if (nextAction.athleteAction.athleteActionType == AthleteAction.ActionType.ManualOperate)
                {
                    isNextActionReady = false;
                    return false;
                }
                // ignore actions start before current action
                if (currentAction.actionStartFrame.time >= nextAction.actionStartFrame.time)
                {
                    isNextActionReady = false;
                    if (!actionBuffer.TryGetNextAction(out nextAction, false))
                    {
                        return false;
                    }
                }
                else break;
            }
            while (!isNextActionReady);

            return isNextActionReady;
        }


        internal bool TryForcePeek(out Action act)
        {
            return actionBuffer.ForcePeek(out act);
        }
        internal bool TryPeekActionAtTime(float time, out Action act)
        {
            return actionBuffer.TryPeekActionByStartTime(time, out act);
        }

        /// <summary>
        /// A with-ball current action answers the query itself; otherwise the buffer is searched.
        /// </summary>
        internal bool TryPeekNextCatchBallAction(out Action act)
        {
            if (currentAction.isWithBallAction)
            {
                act = currentAction;
                return true;
            }
            return actionBuffer.TryPeekNextCatchBallAction(out act);
        }
        internal bool TryGetPostShoot(out Action act)
        {
            return actionBuffer.TryGetPostShootFromQueueByForce(out act);
        }
        /// <summary>
        /// With the executor dropped, the null checks skip every later notification.
        /// </summary>
        internal void Clear()
        {
            actionExecutor = null;
        }
    }
}
