/*
 * Plays one-shot upper-body clips on animator layer 1. AddAction ends any running clip and stores
 * the new one as Suspend. The next UpdateFunction plays it and sets OnGoing, using the
 * duplicate-suffixed state if layer 1 already shows that clip. Later updates end it once
 * normalized time reaches transitionPercent, or once the layer shows another state. Ending returns
 * layer 1 to its idle state and sets Stop.
 */
using UnityEngine;

namespace ActionLayer
{
    public class PlayerUpperBodyLayerHandler : PlayerUpperBodyBaseHandler, IBehaviorScheduler
    {
        private UpperBodyLayerAction currentAction;

        internal PlayerUpperBodyLayerHandler(int _id, Transform _tran, Animator _anim)
            : base(_id, _tran, _anim)
        {

        }
        public void UpdateFunction()
        {
            if (workStatus == WorkStatus.OnGoing)
            {
                CheckActionStatus();
            }
            else if (workStatus == WorkStatus.Suspend)
            {
                StartAction();
            }
        }

        public void LateUpdateFunction()
        {

        }


        public void FixedUpdateFunction()
        {

        }

        /// <summary>
        /// Replacing an OnGoing clip ends it first; replacing a Suspend clip just overwrites it
        /// before it plays.
        /// </summary>
        public void AddAction(UpperBodyLayerAction action)
        {
            if(workStatus == WorkStatus.OnGoing)
            {
                EndAction();
            }
            workStatus = WorkStatus.Suspend;
            currentAction = action;
        }

        public void StopUpperBodyAction()
        {
            if (workStatus == WorkStatus.OnGoing)
            {
                EndAction();
            }
        }

        private void CheckActionStatus()
        {
            AnimatorStateInfo info = anim.GetAnimatorStateInfoNextPreferred(1);
            // A layer showing neither the clip nor its duplicate ends the action at once. Example:
            // with transitionPercent 0.8, the clip continues at 0.79 and ends at 0.8.
            if (info.IsName(currentAction.actionName) || info.IsName(currentAction.actionName + Constants.DuplicateStateSuffix))
            {
                if (info.normalizedTime < currentAction.transitionPercent)
                {
                    return;
                }
            }
            EndAction();
        }

        private void StartAction()
        {
            // Playing the duplicate state when the clip is already showing lets the same clip
            // start again on layer 1.
            if(anim.GetAnimatorStateInfoNextPreferred(1).IsName(currentAction.actionName))
            {
                anim.Play(currentAction.actionName + Constants.DuplicateStateSuffix, 1);
            }
            else
            {
                anim.Play(currentAction.actionName, 1);
            }
            workStatus = WorkStatus.OnGoing;
        }

        /// <summary>
        /// With the default of 1, each call here snaps layer 1 to idle. A value below 1 would
        /// cross-fade over 1 minus it, so 0.7 gives 0.3.
        /// </summary>
        private void EndAction(float normalizedTime = 1f)
        {
            if(normalizedTime >= 1f)
            {
                anim.Play(RuntimeAnimationClipLoader.UPPER_BODY_LAYER_IDLE, 1);
            }
            else
            {
                anim.CrossFade(RuntimeAnimationClipLoader.UPPER_BODY_LAYER_IDLE, 1f - normalizedTime, 1);
            }
            workStatus = WorkStatus.Stop;
        }

        internal void OnMatchEvent(MatchKeyFrame meFrame)
        {
            // Any running or queued clip is cut when play resumes or at a non-timed kick-off.
            if(meFrame.MatchEvent == MatchEventType.NormalPlayOn || meFrame.MatchEvent == MatchEventType.NontimedKickOff)
            {
                Reset();
            }
        }

        internal void Clear()
        {
            transform = null;
            anim = null;
        }
        /// <summary>
        /// Suspend also counts as working, so a queued clip that has not started still triggers
        /// EndAction, which plays idle and sets Stop.
        /// </summary>
        internal void Reset()
        {
            if (IsWorking())
            {
                EndAction();
            }
        }
    }
}
