/*
 * Keeps a rolling record of per-player actions, per-player frames and ball actions, then hands a
 * recorded clip to the timeline, team state, player, ball and camera systems for replay. One
 * shared instance switches between idle, record and playback modes. StartRecording clears the
 * buffers, and RecordAction, RecordFrame and RecordBallAction fill them. Each recorded ball action
 * can slide the window forward, so the buffers keep only about bufferLength behind the newest ball
 * action. StopRecording can freeze the buffers into a saved highlight clip, StartPlayback builds
 * or reuses a clip and informs the Lua side, and StartPlaybackClip starts every executor from that
 * clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ActionLayer
{
    public class PlaybackCenter
    {
        private static PlaybackCenter instance = null;

        private enum WorkMode
        {
            Idle = 0,
            Record,
            Playback,
        };

        private WorkMode mode;
        /// <summary>
        /// Length of the window kept behind the newest ball action, in the same time units as
        /// action and frame times.
        /// </summary>
        private float bufferLength;
        /// <summary>
        /// Start of the kept window; RecordBallAction moves it forward when it trims.
        /// </summary>
        private float recordStartTime;
        private MatchEventType startEvent;
        private Queue<Action>[] actionQueues;
        /// <summary>
        /// Per player, the action already running at the window start, so playback can begin in the
        /// middle of it.
        /// </summary>
        private Action[] playbackStartAction;
        private bool[] isStartActionReady;
        private Queue<Frame>[] frameQueues;
        private Queue<BallAction> ballActionQueue;
        private PlaybackClip clip;
        /// <summary>
        /// Set when clip holds a saved or chosen highlight, so StartPlayback reuses it instead of
        /// building one from the live buffers.
        /// </summary>
        private bool isClipReady;
        private List<PlaybackClip> matchHighlights;

        /// <summary>
        /// Each array has one slot per on-court player of both teams, indexed by the same playerId
        /// that the Record methods and the executors use.
        /// </summary>
        private PlaybackCenter()
        {
            mode = WorkMode.Idle;
            actionQueues = new Queue<Action>[Constants.PlayersOnCourtBothTeam];
            playbackStartAction = new Action[Constants.PlayersOnCourtBothTeam];
            isStartActionReady = new bool[Constants.PlayersOnCourtBothTeam];
            frameQueues = new Queue<Frame>[Constants.PlayersOnCourtBothTeam];
            for (int i = 0; i < Constants.PlayersOnCourtBothTeam; ++i)
            {
                actionQueues[i] = new Queue<Action>();
                frameQueues[i] = new Queue<Frame>();
            }
            ballActionQueue = new Queue<BallAction>();
            matchHighlights = new List<PlaybackClip>();
        }

        /// <summary>
        /// Creates the instance on first use; after Destroy the next call builds a fresh one with
        /// empty buffers and no highlights.
        /// </summary>
        public static PlaybackCenter GetInstance()
        {
            if (instance == null)
            {
                instance = new PlaybackCenter();
            }
            return instance;
        }

        [Wrap]
        public bool IsPlaybackEnabled()
        {
            return GameHub.GetInstance().playbackEnabled;
        }

        [Wrap]
        public bool InRecordMode()
        {
            return mode == WorkMode.Record;
        }

        [Wrap]
        public bool InPlaybackMode()
        {
            return mode == WorkMode.Playback;
        }

        [Wrap]
        public void StartRecording(float _recordStartTime, float _bufferLength)
        {
            mode = WorkMode.Record;
            recordStartTime = _recordStartTime;
            bufferLength = _bufferLength;
            for (int i = 0; i < Constants.PlayersOnCourtBothTeam; ++i)
            {
                actionQueues[i].Clear();
                frameQueues[i].Clear();
                isStartActionReady[i] = false;
            }
            ballActionQueue.Clear();
            isClipReady = false;
        }

        [Wrap]
        public void StopRecording(MatchEventType _startMatchEventType, bool saveAsMatchHighlights)
        {
            mode = WorkMode.Idle;
            // The start event is stored even when nothing is saved, because a later StartPlayback
            // without a ready clip uses it.
            startEvent = _startMatchEventType;
            if (saveAsMatchHighlights)
            {
                clip = new PlaybackClip(recordStartTime, startEvent, playbackStartAction, actionQueues, frameQueues, ballActionQueue);
                isClipReady = true;
                matchHighlights.Add(clip);
            }
        }

        [Wrap]
        public void StartPlayback()
        {
            mode = WorkMode.Playback;
            if (!isClipReady)
            {
                clip = new PlaybackClip(recordStartTime, startEvent, playbackStartAction, actionQueues, frameQueues, ballActionQueue);
            }
            // This only informs the Lua side; players and ball begin moving when StartPlaybackClip
            // is called.
            ActionLayerUtilsLuaBridge.InitPlaybackClip(clip.startTime, clip.startEvent, clip.lastPass, clip.shootStartTime);
        }

        public void StopPlayback()
        {
            // Does nothing outside playback mode, so a repeated call neither stops the executors
            // twice nor sends OnPlaybackEnds twice.
            if (mode == WorkMode.Playback)
            {
                mode = WorkMode.Idle;
                for (int i = 0; i < Constants.PlayersOnCourtBothTeam; ++i)
                {
                    GameHub.GetInstance().GetPlayerActionExecutor(i).StopPlayback();
                }
                BallActionExecutor.GetInstance().StopPlayback();
                TimeLine.GetInstance().StopPlayback();
                ActionLayerUtilsLuaBridge.OnPlaybackEnds();
            }
        }

        [Wrap]
        public void StartPlaybackClip(float startTime)
        {
            // A positive CmpF result means the requested time is later than the clip start. With a
            // clip starting at 10, a request for 12 plays a copy cut from 12, while a request for
            // 8 or 10 plays the whole clip.
            if (ActionUtils.CmpF(startTime, clip.startTime) > 0)
            {
                PlaybackClip sliced_clip = clip.CloneClipAfterTime(startTime);

                // The ball handler and ball position are reset before the camera starts, since the
                // camera receives that same handler and position.
                TimeLine.GetInstance().StartPlayback(sliced_clip.startTime);
                TeamStateManager.GetInstance().StartPlayback();
                for (int i = 0; i < Constants.PlayersOnCourtBothTeam; ++i)
                {
                    GameHub.GetInstance().GetPlayerActionExecutor(i).StartPlayback(sliced_clip.startActions[i], sliced_clip.startNormalizedTime[i],
                            sliced_clip.actions[i], sliced_clip.frames[i]);
                }
                TeamStateManager.GetInstance().OnBallHandlerChange(sliced_clip.ballResetHandler);
                BallActionExecutor.GetInstance().ResetBallPosition(sliced_clip.ballResetPosition);
                CameraCtrl.GetInstance().StartPlayback(sliced_clip.ballResetPosition, sliced_clip.ballResetHandler, sliced_clip.startEvent);
                BallActionExecutor.GetInstance().StartPlayback(sliced_clip.ballActions);
            }
            else
            {
                TimeLine.GetInstance().StartPlayback(clip.startTime);
                TeamStateManager.GetInstance().StartPlayback();
                for (int i = 0; i < Constants.PlayersOnCourtBothTeam; ++i)
                {
                    GameHub.GetInstance().GetPlayerActionExecutor(i).StartPlayback(clip.startActions[i], clip.startNormalizedTime[i],
                            clip.actions[i], clip.frames[i]);
                }
                TeamStateManager.GetInstance().OnBallHandlerChange(clip.ballResetHandler);
                BallActionExecutor.GetInstance().ResetBallPosition(clip.ballResetPosition);
                CameraCtrl.GetInstance().StartPlayback(clip.ballResetPosition, clip.ballResetHandler, clip.startEvent);
                BallActionExecutor.GetInstance().StartPlayback(clip.ballActions);
            }
        }

        public void StopPlaybackClip()
        {
            // Unlike StopPlayback, this leaves the mode and the player and ball executors alone,
            // so another StartPlaybackClip can follow.
            if (mode == WorkMode.Playback)
            {
                TimeLine.GetInstance().StopPlayback();
                ActionLayerUtilsLuaBridge.OnPlaybackClipEnds();
            }
        }

        [Wrap]
        public void StartPlaybackMatchHighlights(int index)
        {
            // An out-of-range index starts nothing and leaves isClipReady false, so a later
            // StartPlayback builds its clip from the live buffers.
            isClipReady = false;
            if (index >= 0 && index < matchHighlights.Count)
            {
                clip = matchHighlights[index];
                isClipReady = true;
                StartPlayback();
            }
        }

        public void OnBallActionStartInPlayback(BallAction ballAction)
        {
            if (ballAction.ballActionType == BallAction.BallActionType.Pass)
            {
                // The last pass is matched by its start time through CmpF, not by reference.
                if (ActionUtils.CmpF(ballAction.pass.startTime, clip.lastPass.startTime) == 0)
                {
                    ActionLayerUtilsLuaBridge.OnLastPassInPlayback();
                }
            }
        }

        public void RecordAction(int playerId, Action action)
        {
            // Manual-operate actions are skipped completely: they never become the start action
            // and never enter the queue.
            if (action.athleteAction.athleteActionType == AthleteAction.ActionType.ManualOperate)
            {
                return;
            }
            if (!isStartActionReady[playerId])
            {
                playbackStartAction[playerId] = action;
                isStartActionReady[playerId] = true;
            }
            else
            {
                actionQueues[playerId].Enqueue(action);
            }
        }

        public void RecordFrame(int playerId, Frame frame)
        {
            frameQueues[playerId].Enqueue(frame);
        }

        public void RecordBallAction(BallAction action)
        {
            ballActionQueue.Enqueue(action);
            float actionStartTime = action.GetStartTime();
            // Example: with bufferLength 5 and recordStartTime 0, a ball action starting at 7
            // gives 7 - 5 = 2 > 0, so trimming runs with a cut at 2.
            if (actionStartTime - bufferLength > recordStartTime)
            {
                // Order matters: the ball queue is trimmed first because its first remaining
                // action sets the new window start, which then cuts the player actions and frames.
                recordStartTime = TrimBallActionQueue(actionStartTime);
                TrimActonQueue(recordStartTime);
                TrimFrameQueue(recordStartTime);
            }
        }

        private void TrimActonQueue(float startTime)
        {
            for (int i = 0; i < Constants.PlayersOnCourtBothTeam; ++i)
            {
                while (actionQueues[i].Count > 0)
                {
                    Action action = actionQueues[i].Peek();
                    // Each action starting before the window is dequeued and overwrites the start
                    // action, so the last one removed, which is still running at the window start,
                    // becomes the start action. The loop stops at the first action at or after
                    // startTime.
                    if (action.actionStartFrame.time < startTime)
                    {
                        playbackStartAction[i] = action;
                        actionQueues[i].Dequeue();
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        private void TrimFrameQueue(float startTime)
        {
            for (int i = 0; i < Constants.PlayersOnCourtBothTeam; ++i)
            {
                while (frameQueues[i].Count > 0)
                {
                    Frame frame = frameQueues[i].Peek();
                    // Frames before the window are simply dropped; unlike actions, no frame is
                    // kept as a starting point.
                    if (frame.time < startTime)
                    {
                        frameQueues[i].Dequeue();
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        private float TrimBallActionQueue(float anchorTime)
        {
            float trimTime = anchorTime - bufferLength;
            while (ballActionQueue.Count > 0)
            {
                BallAction action = ballActionQueue.Peek();
                // A ball action is dropped only if it ends by trimTime. One that spans trimTime is
                // kept, and its start becomes the window start, which can be earlier than
                // trimTime, for example 1.5 when trimTime is 2.
                if (action.GetEndTime() <= trimTime)
                {
                    ballActionQueue.Dequeue();
                }
                else
                {
                    return action.GetStartTime();
                }
            }
            // Reached only when every ball action has been dropped; the window then starts exactly
            // at trimTime.
            return trimTime;
        }

        public void Destroy()
        {
            // Only the static reference is cleared, and the next GetInstance call constructs a new
            // instance.
            instance = null;
        }

    }
}
