/*
 * Turns ball key frames from a shared concurrent queue into ball actions for BallActionExecutor.
 * Each frame, UpdateFunction drains the frames whose time has come and pairs each one with the
 * frame behind it. The pair's times, positions and owners become a dribble or a pass, chosen by
 * the first frame's type. A frame not marked as normal play-on-start may go once its time arrives
 * and a partner is queued. A normal one waits until OnMatchEvent reports a match event at or after
 * its time. A pair whose second frame starts normal play is consumed without producing an action.
 */
using System;
using Unity.Collections.Concurrent;
using UnityEngine;

namespace ActionLayer
{
    public class NewBallActionHandler : IBehaviorScheduler
    {

        /// <summary>
        /// Same queue object as DataProvider.ballFrameQueue; read here only through TryPeek and
        /// TryDequeue.
        /// </summary>
        private readonly ConcurrentQueue<BallFrame> _ballFrameQueue;
        /// <summary>
        /// Time of the last reported match key frame; after Clear it is 0, so normal play-on-start
        /// frames are held until a new match event reaches their time.
        /// </summary>
        private float _lastMatchEventTime;

        internal NewBallActionHandler()
        {
            _ballFrameQueue = DataProvider.ballFrameQueue;
        }

        public void Clear()
        {
            _lastMatchEventTime = 0;
        }

        public void UpdateFunction()
        {
            // Loops until a call declines, so every frame that came due during one update is
            // handled in that update.
            while (TryStartNewAction())
            {
            }
        }

        public void LateUpdateFunction()
        {
        }

        public void FixedUpdateFunction()
        {
        }

        internal void OnMatchEvent(MatchKeyFrame matchFrame)
        {
            _lastMatchEventTime = matchFrame.Time;
        }


        private bool TryStartNewAction()
        {
            BallFrame bf;
            if (_ballFrameQueue.TryPeek(out bf))
            {
                float matchTime = TimeLine.GetInstance().TLMatchTime();
                // The 0.0001 s margin lets a frame stamped at the event's own time pass despite
                // small float differences.
                if (bf.Time <= _lastMatchEventTime + 0.0001 || !bf.IsNormalPlayOnStart)
                {
                    if (bf.Time <= matchTime)
                    {
                        // A frame let through only for not being normal play-on-start needs a
                        // following frame to pair with, so with fewer than two queued it waits; a
                        // frame covered by a match event is consumed even when alone.
                        if (_ballFrameQueue.Count < 2 && !(bf.Time <= _lastMatchEventTime + 0.0001))
                        {
                            return false;
                        }

                        _ballFrameQueue.TryDequeue(out bf);
                        BallFrame nextBallFrame;
                        // Produces nothing when no next frame exists or the next one starts normal
                        // play; the current frame is still consumed.
                        if (_ballFrameQueue.TryPeek(out nextBallFrame) && !nextBallFrame.IsNormalPlayOnStart)
                        {
                            switch (bf.Type)
                            {
                                case BallFrameType.None:
                                    break;
                                case BallFrameType.Internal:
                                    GenerateDribble(bf, nextBallFrame);
                                    break;
                                case BallFrameType.Save:
                                    // A save ends the running shoot before the dribble from the
                                    // saver starts, and that dribble is submitted with forceStart.
                                    EndShootAction();
                                    GenerateDribble(bf, nextBallFrame);
                                    break;
                                case BallFrameType.Dribble:
                                    // The ball's move between two dribbles is sent as a pass from
                                    // this frame's owner to the next frame's owner, and the Lua
                                    // bridge picks its kind.
                                    GenerateDribbleJoint(bf, nextBallFrame);
                                    break;
                                case BallFrameType.PassGround:
                                case BallFrameType.PassHigh:
                                case BallFrameType.PassBounceOnce:
                                    GeneratePass(bf, nextBallFrame);
                                    break;
                                case BallFrameType.Out:
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Returns true even when no action was made, so UpdateFunction keeps
                        // draining the queue.
                        return true;
                    }
                }
            }

            return false;
        }


        private void GenerateDribble(BallFrame currentBallFrame, BallFrame nextBallFrame)
        {
            BallAction ballAction = new BallAction
            {
                ballActionType = BallAction.BallActionType.Dribble,
                dribble = new BallAction.BallDribble
                {
                    startTime = currentBallFrame.Time,
                    endTime = nextBallFrame.Time,
                    startPosition = currentBallFrame.Position,
                    endPosition = nextBallFrame.Position,
                    dribbler = currentBallFrame.Owner,
                }
            };

            SubmitBallAction(ballAction, currentBallFrame.Type == BallFrameType.Save);
        }

        private void GenerateDribbleJoint(BallFrame currentBallFrame, BallFrame nextBallFrame)
        {
            BallAction ballAction = new BallAction
            {
                ballActionType = BallAction.BallActionType.Pass,
                pass = new BallAction.BallPass
                {
                    startTime = currentBallFrame.Time,
                    startPosition = currentBallFrame.Position,
                    endTime = nextBallFrame.Time,
                    endPosition = nextBallFrame.Position,
                    passerId = currentBallFrame.Owner,
                    catcherId = nextBallFrame.Owner,
                    passType = DecideInterDribblePassType(currentBallFrame.Position, nextBallFrame.Position),
                    causeShoot = false
                }
            };

            SubmitBallAction(ballAction);
        }

        private void GeneratePass(BallFrame currentBallFrame, BallFrame nextBallFrame)
        {
            // Ground passes keep the straight default; high passes map a left curve to in-curve, a
            // right curve to out-curve and anything else to a plain rainbow.
            BallAction.BallPass.BallPassType passType = BallAction.BallPass.BallPassType.PassGroundStraight;
            if (currentBallFrame.Type == BallFrameType.PassGround)
            {
                passType = BallAction.BallPass.BallPassType.PassGroundStraight;
            }
            else if (currentBallFrame.Type == BallFrameType.PassHigh)
            {
                switch (currentBallFrame.CurveType)
                {
                    case BallCurveType.LeftCurve:
                        passType = BallAction.BallPass.BallPassType.PassRainbowInCurve;
                        break;

                    case BallCurveType.RightCurve:
                        passType = BallAction.BallPass.BallPassType.PassRainbowOutCurve;
                        break;

                    default:
                        passType = BallAction.BallPass.BallPassType.PassRainbow;
                        break;
                }
            }
            else if (currentBallFrame.Type == BallFrameType.PassBounceOnce)
            {
                passType = BallAction.BallPass.BallPassType.PassBounceOnce;
            }

            BallAction ballAction = new BallAction
            {
                ballActionType = BallAction.BallActionType.Pass,
                pass = new BallAction.BallPass
                {
                    startTime = currentBallFrame.Time,
                    endTime = nextBallFrame.Time,
                    startPosition = currentBallFrame.Position,
                    endPosition = nextBallFrame.Position,
                    passerId = currentBallFrame.Owner,
                    catcherId = nextBallFrame.Owner,
                    causeShoot = nextBallFrame.Type == BallFrameType.ShootPause,
                    passType = passType,
                    curveType = currentBallFrame.CurveType
                }
            };

            SubmitBallAction(ballAction);
        }

        private void SubmitBallAction(BallAction ballAction, bool forceStart = false)
        {
            var ballActionExecutor = BallActionExecutor.GetInstance();
            // With no ball executor present, the action is dropped without notice.
            if (ballActionExecutor != null)
            {
                ballActionExecutor.AddBallAction(ballAction, forceStart);
            }
        }

        private void EndShootAction()
        {
            var ballActionExecutor = BallActionExecutor.GetInstance();
            if (ballActionExecutor != null)
            {
                ballActionExecutor.EndShootAction();
            }
        }

        private BallAction.BallPass.BallPassType DecideInterDribblePassType(Vector3 currentLastTouchBallPos, Vector3 nextFirstTouchBallPos)
        {
            // Gives the Lua bridge the last touch of one dribble and the first touch of the next.
            return ActionLayerUtilsLuaBridge.DecideInterDribblePassType(currentLastTouchBallPos, nextFirstTouchBallPos);
        }
    }
}
