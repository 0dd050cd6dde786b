/*
 * Blends hand or foot IK toward a save position around the moment a save action touches the ball.
 * OnNewSaveActionStart arms a window in timeline time around the first ball contact.
 * UpdateFunction runs each frame, catches the frame where the timeline crosses the window's start,
 * contact and end marks, and switches the blend state. OnAnimatorIK must be called from the
 * animator's IK pass; it applies the weight and position and eases the weight toward 1 before
 * contact and toward 0 after it. Blending stops when the weight nearly reaches zero or the end
 * mark passes.
 */
using UnityEngine;

namespace ActionLayer
{
    public class IKHandler : IBehaviorScheduler
    {
        readonly Animator anim;

        /// <summary>
        /// Set once a qualifying save arms the window and left set afterwards, so the marks are
        /// tested on later frames too.
        /// </summary>
        bool waitingTriggerIk;
        float ikStartTime, ikMidTime, ikEndTime;
        bool usingIK;
        bool ikWeightIncreasing;
        float ikWeight;
        Vector3 ikPosition;
        AvatarIKGoal[] ikGoals;
        /// <summary>
        /// These factors are multiplied by Time.deltaTime; at 60 fps a rising weight closes about
        /// 8% of the remaining gap per pass and a falling one about 33%.
        /// </summary>
        static readonly float IK_WEIGHT_INCREASE_SMOOTHER = 5f;//the bigger, the faster
        static readonly float IK_WEIGHT_DECREASE_SMOOTHER = 20f;//the bigger, the faster
        /// <summary>
        /// Half-width of the window around the contact, in timeline seconds.
        /// </summary>
        static readonly float IK_DURATION = 0.1f;

        internal IKHandler(Animator anim)
        {
            this.anim = anim;
            this.waitingTriggerIk = false;
            this.usingIK = false;
        }

        public void UpdateFunction()
        {
            if (waitingTriggerIk)
            {
                float currTime = TimeLine.GetInstance().TLTime();
                float deltaTime = TimeLine.GetInstance().TLDeltaTime();

                // Crossing test: true only on the frame whose previous time was before the mark
                // and whose current time is at or past it, so each mark fires once per crossing
                // even at uneven frame rates.
                if (currTime >= ikStartTime && currTime - deltaTime < ikStartTime)
                {
                    EnableIK();
                }
                // Tested apart from the start, so a contact within the start's frame still turns
                // the weight down.
                if (currTime >= ikMidTime && currTime - deltaTime < ikMidTime)
                {
                    DisableIK();
                }
                else if (currTime >= ikEndTime && currTime - deltaTime < ikEndTime)
                {
                    usingIK = false;
                }
            }
        }

        public void LateUpdateFunction()
        {
        }

        public void FixedUpdateFunction()
        {
        }

        internal void OnNewSaveActionStart(Action action)
        {
            // Only saves that touch the ball and name an IK goal arm the window.
            if (action.athleteAction.athleteActionType == AthleteAction.ActionType.Save && action.isWithBallAction && action.athleteAction.saveAction.ikGoal != AthleteAction.Save.SaveIKGoal.None)
            {
                waitingTriggerIk = true;
                var save = action.athleteAction.saveAction;
                float currMatchTime = TimeLine.GetInstance().TLTime();
                // Worked example: at time 10 with first ball offset 0.3 and last offset 0.5, mid
                // is 10.3, start is max(10, 10.2) = 10.2, and end is min(10.5, 10.4) = 10.4. A
                // contact closer than 0.1 s clamps the start to now.
                ikMidTime = currMatchTime + action.firstBallOffset.deltaTime;
                ikStartTime = Mathf.Max(currMatchTime, ikMidTime - IK_DURATION);
                ikEndTime = Mathf.Min(currMatchTime + action.lastBallOffset.deltaTime, ikMidTime + IK_DURATION);
                ikPosition = save.GetSavePosition();

                // A goal value outside the listed cases leaves ikGoals as the previous save set
                // it.
                switch (save.ikGoal)
                {
                    case AthleteAction.Save.SaveIKGoal.LeftFoot:
                        ikGoals = new AvatarIKGoal[1] { AvatarIKGoal.LeftFoot };
                        break;
                    case AthleteAction.Save.SaveIKGoal.LeftHand:
                        ikGoals = new AvatarIKGoal[1] { AvatarIKGoal.LeftHand };
                        break;
                    case AthleteAction.Save.SaveIKGoal.RightFoot:
                        ikGoals = new AvatarIKGoal[1] { AvatarIKGoal.RightFoot };
                        break;
                    case AthleteAction.Save.SaveIKGoal.RightHand:
                        ikGoals = new AvatarIKGoal[1] { AvatarIKGoal.RightHand };
                        break;
                    case AthleteAction.Save.SaveIKGoal.BothHands:
                        ikGoals = new AvatarIKGoal[2] { AvatarIKGoal.LeftHand, AvatarIKGoal.RightHand };
                        break;
                    default:
                        break;
                }
            }
        }

        internal void OnAnimatorIK()
        {
            if (usingIK)
            {
                // The weight is applied before it is eased, so the value set lags one IK pass
                // behind the updated one.
                for (int i = 0; i < ikGoals.Length; i++)
                {
                    anim.SetIKPositionWeight(ikGoals[i], ikWeight);
                    anim.SetIKPosition(ikGoals[i], ikPosition);
                }

                if (ikWeightIncreasing)
                {
                    ikWeight = Mathf.Lerp(ikWeight, 1, Time.deltaTime * IK_WEIGHT_INCREASE_SMOOTHER);
                }
                else
                {
                    ikWeight = Mathf.Lerp(ikWeight, 0, Time.deltaTime * IK_WEIGHT_DECREASE_SMOOTHER);
                    // Below this threshold blending stops; a Lerp toward 0 on its own never quite
                    // gets there.
                    if (ikWeight <= 0.001f)
                    {
                        usingIK = false;
                    }
                }
            }
        }

        private void EnableIK()
        {
            usingIK = true;
            ikWeightIncreasing = true;
            // Starts from zero so the limb moves toward the target gradually.
            ikWeight = 0;
        }

        private void DisableIK()
        {
            ikWeightIncreasing = false;
        }
    }
}
