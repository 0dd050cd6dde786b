/*
 * Hands a player over to manual control when the next buffered action is a manual-operate action.
 * Each frame it peeks at the player's action buffer. While such an action waits and the current
 * action is a catch, it speeds up the pass to this player. Within 0.25 s of the current action's
 * last ball time it raises the manual-operate flags on GameHub and TeamStateManager, fires the
 * start event and consumes the buffered action. It also clears the team's manual flag early for a
 * player recorded as manual but not yet triggered, and drops its own flag once the shared touch
 * flag goes off.
 */
using UnityEngine;

namespace ActionLayer
{
    public class ManualActionExecutor : IBehaviorScheduler
    {

        private int id;
        private Transform transform;
        private Transform dummy_root;
        private PlayerActionExecutor actionExecutor;
        private ActionBuffer actionBuffer;

        private bool inManualOperating;

        internal ManualActionExecutor(int id, Transform transform, PlayerActionExecutor actionExecutor, ActionBuffer actionBuffer)
        {
            this.id = id;
            this.transform = transform;
            this.actionExecutor = actionExecutor;
            this.actionBuffer = actionBuffer;
        }

        public void UpdateFunction()
        {
            Action nextAction;
            bool nextExist = actionBuffer.TryPeekNextAction(out nextAction);

            // While a manual-operate action waits behind a catch, the pass to this player is sped
            // up on each such frame.
            if (nextAction.athleteAction.athleteActionType == AthleteAction.ActionType.ManualOperate)
            {
                Action currentAction = actionExecutor.stateHandler.CurrentAction;
                if (currentAction.athleteAction.athleteActionType == AthleteAction.ActionType.Catch)
                {
                    BallActionExecutor.GetInstance().SpeedUpCurrentPass(id);
                }
            }

            // Example: if the current action's last ball time is 42.0, the handover fires once
            // match time reaches 41.75.
            if (nextAction.athleteAction.athleteActionType == AthleteAction.ActionType.ManualOperate && 
                (TimeLine.GetInstance().TLMatchTime() >= (actionExecutor.stateHandler.CurrentAction.GetLastBallTime() - 0.25f)))
            {
                TriggerManualOperateEvent(nextAction);
                // Consumes the peeked action so it does not trigger again on the next frame.
                actionBuffer.TryGetNextAction(out nextAction, true);
            }
            else if (GameHub.GetInstance().manualOperateAthleteOnfieldId == id 
                && TeamStateManager.GetInstance().InManualOperating
                && !inManualOperating)
            {
                // Applies only when this player is the recorded manual player but has not
                // triggered itself; the team flag is cleared while match time is still at least
                // 0.1 s before the current action's first ball time.
                if (TimeLine.GetInstance().TLMatchTime() <= (actionExecutor.stateHandler.CurrentAction.GetFirstBallTime() - 0.1f))
                {
                    TeamStateManager.GetInstance().InManualOperating = false;
                }
            }

            // The local flag follows the shared touch flag down, which ends this player's manual
            // phase.
            if (inManualOperating && !GameHub.GetInstance().gameEvent.inManualOperateTouch)
            {
                inManualOperating = false;
            }
        }

        public void LateUpdateFunction()
        {
        }

        public void FixedUpdateFunction()
        {
        }

        /// <summary>
        /// The flags are set before the event fires, so listeners already see manual operation as
        /// active.
        /// </summary>
        private void TriggerManualOperateEvent(Action manualOperateAction)
        {
            GameHub.GetInstance().manualOperateAthleteOnfieldId = id;
            GameHub.GetInstance().gameEvent.inManualOperateTouch = true;
            TeamStateManager.GetInstance().InManualOperating = true;
            TeamStateManager.GetInstance().inManualOperateView = true;
            inManualOperating = true;
            GameHub.GetInstance().gameEvent.OnManualOperateActionStart(id, manualOperateAction);
        }
    }
}
