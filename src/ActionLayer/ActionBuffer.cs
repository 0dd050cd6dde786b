using System.Collections.Generic;
using Unity.Collections.Concurrent;

namespace ActionLayer
{
    /// <summary>
    /// One player's actions, read from the simulation's queue or, during a playback, from a
    /// recorded list. An action falls due when the timeline reaches its start time. An action
    /// flagged isStartOnNormalPlayOn is held at the head of the live queue until it is taken by
    /// force, which the NormalPlayOn reset does; the force variants also ignore the due time.
    /// </summary>
    public class ActionBuffer
    {
        private ConcurrentQueue<Action> queue;
        private List<Action> playbackActions;
        private int playbackIndex;

        public ActionBuffer(ConcurrentQueue<Action> queue)
        {
            this.queue = queue;
        }

        /// <summary>
        /// Takes the head action once it is due, or at once when forceFetch is set. Returns false,
        /// with a default action, when there is none to take.
        /// </summary>
        public bool TryGetNextAction(out Action action, bool forceFetch)
        {
            if (Peek(out action) && (forceFetch || (!IsHeld(action) && action.actionStartFrame.time <= TimeLine.GetInstance().TLTime())))
            {
                Drop();
                return true;
            }
            action = default(Action);
            return false;
        }

        /// <summary>
        /// The head action whether due or not, unless it is held for NormalPlayOn.
        /// </summary>
        public bool TryPeekNextAction(out Action action)
        {
            if (Peek(out action) && !IsHeld(action))
            {
                return true;
            }
            action = default(Action);
            return false;
        }

        /// <summary>
        /// The head action, held or not.
        /// </summary>
        public bool ForcePeek(out Action action)
        {
            return Peek(out action);
        }

        /// <summary>
        /// The first waiting action that starts at or after time (within ActionUtils.EPSILON).
        /// </summary>
        public bool TryPeekActionByStartTime(float time, out Action action)
        {
            foreach (Action a in Pending())
            {
                if (ActionUtils.CmpF(a.actionStartFrame.time, time) >= 0)
                {
                    action = a;
                    return true;
                }
            }
            action = default(Action);
            return false;
        }

        /// <summary>
        /// The first waiting action in which the player has the ball.
        /// </summary>
        public bool TryPeekNextCatchBallAction(out Action action)
        {
            foreach (Action a in Pending())
            {
                if (a.isWithBallAction)
                {
                    action = a;
                    return true;
                }
            }
            action = default(Action);
            return false;
        }

        /// <summary>
        /// Takes the first waiting PostShoot action, due or not, dropping the actions queued
        /// before it.
        /// </summary>
        public bool TryGetPostShootFromQueueByForce(out Action action)
        {
            foreach (Action a in Pending())
            {
                if (a.athleteAction.athleteActionType == AthleteAction.ActionType.PostShoot)
                {
                    while (Peek(out action))
                    {
                        Drop();
                        if (action.athleteAction.athleteActionType == AthleteAction.ActionType.PostShoot)
                        {
                            return true;
                        }
                    }
                    break;
                }
            }
            action = default(Action);
            return false;
        }

        /// <summary>
        /// Reads the recorded actions instead of the live queue, which keeps filling meanwhile.
        /// </summary>
        public void StartPlayback(List<Action> actions)
        {
            playbackActions = new List<Action>(actions);
            playbackIndex = 0;
        }

        public void StopPlayback()
        {
            playbackActions = null;
        }

        private bool IsHeld(Action action)
        {
            return playbackActions == null && action.isStartOnNormalPlayOn;
        }

        private bool Peek(out Action action)
        {
            if (playbackActions == null)
            {
                return queue.TryPeek(out action);
            }
            if (playbackIndex < playbackActions.Count)
            {
                action = playbackActions[playbackIndex];
                return true;
            }
            action = default(Action);
            return false;
        }

        private void Drop()
        {
            if (playbackActions == null)
            {
                Action dropped;
                queue.TryDequeue(out dropped);
            }
            else
            {
                playbackIndex++;
            }
        }

        private IEnumerable<Action> Pending()
        {
            if (playbackActions == null)
            {
                return queue;
            }
            return playbackActions.GetRange(playbackIndex, playbackActions.Count - playbackIndex);
        }
    }
}
