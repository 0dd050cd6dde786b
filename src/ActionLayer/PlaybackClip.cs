/*
 * Holds a recorded stretch of play for every on-court player: each player's starting action and
 * how far into its animation playback begins, the later actions and frames per player, and the
 * ball actions with a ball reset point. The constructor builds a clip from record-time queues and
 * empties the ball action queue. CloneClipAfterTime cuts a new clip that begins at a ball action
 * at or after a given time. Being a struct, copies of a clip share the same arrays and lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ActionLayer
{
    public struct PlaybackClip
    {
        public float startTime;
        public MatchEventType startEvent;
        public Vector3 ballResetPosition;
        /// <summary>
        /// Ball handler of the first ball action, or -1 when there are none; ballResetPosition then
        /// stays zero.
        /// </summary>
        public int ballResetHandler;

        public Action[] startActions;
        /// <summary>
        /// Fraction of each start action's base-layer animation that has elapsed at startTime.
        /// </summary>
        public float[] startNormalizedTime;

        public List<Action>[] actions;
        public List<Frame>[] frames;
        public List<BallAction> ballActions;

        /// <summary>
        /// Index into ballActions of the last pass for which IsActualPass holds, or -1 if there is
        /// none.
        /// </summary>
        public int lastPassIndex;
        public BallAction.BallPass lastPass;

        /// <summary>
        /// Start time of the last Shoot ball action; if no shot was recorded it stays at the record
        /// start time.
        /// </summary>
        public float shootStartTime;

        /// <summary>
        /// Every array argument must hold at least Constants.PlayersOnCourtBothTeam entries, one
        /// for each player index.
        /// </summary>
        public PlaybackClip(float recordStartTime,
                                MatchEventType startMatchEventType,
                                Action[] playbackStartAction,
                                Queue<Action>[] actionQueues,
                                Queue<Frame>[] frameQueues,
                                Queue<BallAction> ballActionQueue)
        {
            this.startTime = recordStartTime;
            this.startEvent = MatchEventType.Invalid;
            this.ballResetPosition = Vector3.zero;
            this.ballResetHandler = -1;
            this.startActions = new Action[Constants.PlayersOnCourtBothTeam];
            this.startNormalizedTime = new float[Constants.PlayersOnCourtBothTeam];
            this.actions = new List<Action>[Constants.PlayersOnCourtBothTeam];
            this.frames = new List<Frame>[Constants.PlayersOnCourtBothTeam];
            this.ballActions = new List<BallAction>();
            this.lastPassIndex = -1;
            this.shootStartTime = recordStartTime;

            for( int i = 0; i < Constants.PlayersOnCourtBothTeam; i++)
            {
                startActions[i] = playbackStartAction[i];

                AnimationClipAttribute clip;
                RuntimeAnimationClipLoader.GetInstance().GetBaseLayerClipAttribute(startActions[i].nameHash, out clip);
                // Elapsed time divided by clip length. For example, a record start of 3.0 in an
                // action that began at 2.5 with a totalTime of 2.0 gives 0.25.
                startNormalizedTime[i] = (recordStartTime - startActions[i].actionStartFrame.time) / clip.totalTime;

                // Simply take one value from each actor. There is no benifit to judge what value is used.
                if(startActions[i].isWithBallAction && startActions[i].isStartOnNormalPlayOn)
                {
                    // startEvent stays Invalid unless a start action is both with-ball and
                    // start-on-normal-play-on. Every such player writes the same value.
                    startEvent = startMatchEventType;
                }

                actions[i] = new List<Action>();
                // AddRange only enumerates the queues, so the caller's action and frame queues
                // keep their contents.
                actions[i].AddRange(actionQueues[i]);

                frames[i] = new List<Frame>();
                frames[i].AddRange(frameQueues[i]);
            }

            if( ballActionQueue.Count > 0)
            {
                BallAction firstBall = ballActionQueue.Peek();
                ballResetHandler = firstBall.GetBallHandler();
                ballResetPosition = firstBall.GetStartPosition();

                int ballActionArrayIndex = 0;
                // Dequeues every ball action, so the caller's queue is empty afterwards.
                // ballActionArrayIndex is the list index of the action just added.
                while (ballActionQueue.Count > 0)
                {                    
                    ballActions.Add(ballActionQueue.Dequeue());
                    if (ballActions[ballActionArrayIndex].ballActionType == BallAction.BallActionType.Pass)
                    {
                        BallAction ballAction = ballActions[ballActionArrayIndex];
                        if (ballAction.pass.IsActualPass())
                        {
                            // A later actual pass overwrites an earlier one. Passes that fail
                            // IsActualPass stay in the list but are never chosen.
                            lastPassIndex = ballActionArrayIndex;
                        }
                    }

                    if( ballActions[ballActionArrayIndex].ballActionType == BallAction.BallActionType.Shoot)
                    {
                        // Each shot overwrites this, so the last Shoot in queue order wins.
                        shootStartTime = ballActions[ballActionArrayIndex].GetStartTime();
                    }

                    ballActionArrayIndex++;
                }
            }

            if( lastPassIndex != -1)
            {
                lastPass = ballActions[lastPassIndex].pass;
            }
            else
            {
                lastPass = new BallAction.BallPass();
            }
        }

        /// <summary>
        /// The new clip starts at the first ball action, in list order, not earlier than startTime
        /// by CmpF. That action's time, not the argument, becomes the new startTime used to choose
        /// start actions and to filter actions and frames. lastPassIndex, lastPass and
        /// shootStartTime are copied unchanged.
        /// </summary>
        public PlaybackClip CloneClipAfterTime( float startTime)
        {
            PlaybackClip retVal = new PlaybackClip();
            retVal.startTime = this.startTime;
            retVal.startEvent = startEvent;
            retVal.ballResetPosition = Vector3.zero;
            retVal.ballResetHandler = -1;
            retVal.startActions = new Action[Constants.PlayersOnCourtBothTeam];
            retVal.startNormalizedTime = new float[Constants.PlayersOnCourtBothTeam];
            retVal.actions = new List<Action>[Constants.PlayersOnCourtBothTeam];
            retVal.frames = new List<Frame>[Constants.PlayersOnCourtBothTeam];
            retVal.ballActions = new List<BallAction>();
            retVal.lastPassIndex = this.lastPassIndex;
            retVal.lastPass = this.lastPass;
            retVal.shootStartTime = this.shootStartTime;

            // If no ball action qualifies, the clone keeps the original startTime, a handler of
            // -1, a zero reset position and an empty ball action list.
            bool isResetMarked = false;
            for (int i = 0; i < ballActions.Count; i++)
            {
                if( ActionUtils.CmpF( ballActions[i].GetStartTime(), startTime) >= 0)
                {
                    if (isResetMarked == false)
                    {
                        retVal.startTime = ballActions[i].GetStartTime();
                        retVal.ballResetPosition = ballActions[i].GetStartPosition();
                        retVal.ballResetHandler = ballActions[i].GetBallHandler();
                        isResetMarked = true;
                    }
                    retVal.ballActions.Add(ballActions[i]);
                }
            }

            for ( int i = 0; i < Constants.PlayersOnCourtBothTeam; i ++)
            {
                // The start action is the one begun by the new start time whose successor has not
                // begun. For example, with actions at 1.0, 2.0 and 4.0 and a start of 3.0, the 2.0
                // action is chosen and only the 4.0 action is kept.
                var clipActionList = actions[i];
                retVal.actions[i] = new List<Action>();

                for( int j = 0; j < clipActionList.Count; j ++)
                {
                    bool isStartAction = false;
                    if ( j < clipActionList.Count - 1)
                    {
                        var curAction = clipActionList[j];
                        // Between the start of the current action , and the start of the next action ( will be involved throughout the clip)
                        if ( ActionUtils.CmpF( curAction.actionStartFrame.time, retVal.startTime) <= 0 )
                        {
                            var nextAction = clipActionList[j + 1];
                            if ( ActionUtils.CmpF( nextAction.actionStartFrame.time, retVal.startTime) > 0)
                            {
                                isStartAction = true;
                            }
                        }
                    }
                    else if ( ActionUtils.CmpF( clipActionList[j].actionStartFrame.time, retVal.startTime) <= 0)
                    {
                        // The last action has already started when the clip begins.
                        isStartAction = true;
                    }

                    // If no action qualifies, startActions[i] keeps its default value and
                    // startNormalizedTime[i] stays 0.
                    if (isStartAction)
                    {
                        // the action with "startTime" in it.
                        // Will use this frame to begin the clip.
                        retVal.startActions[i] = clipActionList[j];

                        AnimationClipAttribute clip;
                        RuntimeAnimationClipLoader.GetInstance().GetBaseLayerClipAttribute(retVal.startActions[i].nameHash, out clip);
                        retVal.startNormalizedTime[i] = (retVal.startTime - retVal.startActions[i].actionStartFrame.time) / clip.totalTime;                            
                    }

                    // Only actions starting strictly after the new start time are kept, so the
                    // start action itself is excluded.
                    if ( ActionUtils.CmpF( clipActionList[j].actionStartFrame.time, retVal.startTime) > 0)
                    {
                        retVal.actions[i].Add(clipActionList[j]);
                    }
                }

                
                var clipFrameList = frames[i];
                retVal.frames[i] = new List<Frame>();

                for ( int j = 0; j < clipFrameList.Count; j ++)
                {
                    // Frames at or after the new start time are kept, so a frame exactly at it
                    // stays.
                    if ( ActionUtils.CmpF ( clipFrameList[j].time, retVal.startTime) >= 0)
                    {
                        retVal.frames[i].Add(clipFrameList[j]);
                    }
                }
            }
            
            return retVal;
        }
    }
}
