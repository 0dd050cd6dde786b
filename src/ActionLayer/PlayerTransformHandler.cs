/*
 * Moves one player's transform along timed movement frames. Each UpdateFunction first takes every
 * frame that is due, from the shared live queue or, in playback mode, from a local queue. Each
 * such frame shifts the previous target into the "from" pose and becomes the new target, and it is
 * recorded in record mode. Then a pending vertical save offset is applied, followed by either the
 * horizontal save correction or interpolation toward the target. Match events, new-action notices,
 * playback start and DoReset set the lerp flags and offsets that these steps read.
 */
using System.Collections.Generic;
using Unity.Collections.Concurrent;
using UnityEngine;

namespace ActionLayer
{
    public class PlayerTransformHandler : IBehaviorScheduler
    {
        /// <summary>
        /// Timeline seconds used for the fall after the mid time, and as the longest rise before
        /// it.
        /// </summary>
        private static readonly float Y_OFFSET_DURATION = 0.2f;

        private int id;
        private Transform transform;
        private PlayerActionExecutor actionExecutor;

        /// <summary>
        /// The queue instance comes from DataProvider and is selected by id in the same way as the
        /// action queues.
        /// </summary>
        private ConcurrentQueue<Frame> movementBuffer;  // 用  ConcurrentQueue<Frame> 代替原来的ArrayList，不频繁装箱拆箱，防止频繁gc

        /// <summary>
        /// 用于比较本次打点事件是否重复（即本次打点时间戳与上一次打点相等）
        /// </summary>
        private float _lastMatchEventTime;

        #region Movement
        public Vector3 fromPosition, toPosition;    // lerp from fromPosition to toPosition
        private Quaternion fromRotation = Quaternion.identity, toRotation;
        public float toTime;    // until toTime

        /// <summary>
        /// The vertical save correction rises by yOffset from the start time to the mid time and
        /// falls back by the end time. lastApplyYOffsetTime records how far along it has been
        /// applied, so the per-frame increments add up.
        /// </summary>
        private bool applyYOffset;
        private float yOffset, yOffsetStartTime, yOffsetMidTime, yOffsetEndTime, lastApplyYOffsetTime;

        /// <summary>
        /// Horizontal save correction: offset is spread over the time from offsetStartTime to
        /// offsetEndTime, and lastOffsetTime marks the time applied so far.
        /// </summary>
        private bool applyOffset;
        private Vector3 offset;
        private float offsetStartTime, offsetEndTime, lastOffsetTime;

        /// <summary>
        /// doFrameLerp gates all frame interpolation; doFrameRotationLerp additionally gates
        /// rotation.
        /// </summary>
        public bool doFrameLerp, doFrameRotationLerp;

        private bool forceFetch;
        #endregion

        // for performance improvement, initate only once
        private PlaybackCenter playbackCenter;

        /// <summary>
        /// Filled only by StartPlayback and read instead of movementBuffer while in playback mode.
        /// </summary>
        private Queue<Frame> playbackQueue;

        internal PlayerTransformHandler(int id, Transform transform, PlayerActionExecutor actionExecutor)
        {
            this.id = id;
            this.transform = transform;
            this.actionExecutor = actionExecutor;
            if (id < Constants.PlayersOnCourtOneTeam)
                movementBuffer = DataProvider.playerMovementQueue[id];
            else
                movementBuffer = DataProvider.opponentMovementQueue[id - Constants.PlayersOnCourtOneTeam];

            InitYOffset();

            doFrameLerp = false;
            doFrameRotationLerp = false;

            // for performance improvement, initate only once
            playbackCenter = PlaybackCenter.GetInstance();
            playbackQueue = new Queue<Frame>();
        }


        /// <summary>
        /// The loop takes every due frame in one update, so only the last one becomes the lerp
        /// target. The horizontal correction and frame lerp exclude each other, and the vertical
        /// correction runs before both.
        /// </summary>
        public void UpdateFunction()
        {
            while (TryStartNewMovement()) ;

            if (applyYOffset)
            {
                ApplyYOffset();
            }
            if (applyOffset)
            {
                ApplyOffset();
            }
            else if (doFrameLerp)
            {
                float currentTLTime = Mathf.Min(TimeLine.GetInstance().TLTime(), toTime);
                // This assumes frames 0.1 s apart. 0.05 s before toTime gives lerpFactor = 0.5; at or
                // after toTime lerpFactor = 1, and earlier than 0.1 s Lerp clamps to 0.
                float lerpFactor = 1f - (toTime - currentTLTime) * 10;
                Vector3 target = Vector3.Lerp(fromPosition, toPosition, lerpFactor);
                // Only x and z follow the lerp; y keeps its current height, floored at 0, so the
                // vertical correction is not overwritten.
                transform.position = new Vector3(target.x, Mathf.Max(transform.position.y, 0f), target.z);

                if (doFrameRotationLerp)
                    transform.rotation = Quaternion.Slerp(fromRotation, toRotation, lerpFactor);
            }
        }

        public void LateUpdateFunction()
        {

        }

        public void FixedUpdateFunction()
        {

        }

        #region Movement Update
        /// <summary>
        /// 移动纠偏
        /// </summary>
        private void ApplyOffset()
        {
            // Adds the share of offset for the time since the last call. Example: offset (1,0,0)
            // from 10.0 to 10.2, with calls at 10.1 and 10.25, adds 0.5 and then 0.5. The next
            // call sees lastOffsetTime past the end and stops.
            float currentTLTime = TimeLine.GetInstance().TLTime();
            if (currentTLTime >= offsetStartTime)
            {
                if (lastOffsetTime < offsetEndTime)
                {
                    float deltaTLTime = Mathf.Min(currentTLTime, offsetEndTime) - lastOffsetTime;
                    transform.position = transform.position + offset * deltaTLTime / (offsetEndTime - offsetStartTime);
                    lastOffsetTime = currentTLTime;
                }
                else
                {
                    applyOffset = false;
                }
            }
        }

        /// <summary>
        /// Also zeroes lastApplyYOffsetTime, so the first ApplyYOffset after a save normally takes
        /// the first branch.
        /// </summary>
        private void InitYOffset()
        {
            applyYOffset = false;
            yOffset = 0f;
            yOffsetStartTime = 0f;
            yOffsetMidTime = 0f;
            yOffsetEndTime = 0f;
            lastApplyYOffsetTime = 0f;
        }
        /// <summary>
        /// Y轴纠偏
        /// </summary>
        private void ApplyYOffset()
        {
            // Example: yOffset 0.3, with start 1.0, mid 1.2 and end 1.4. A call at 1.1 adds 0.15.
            // A call at 1.3 only catches up to mid and adds 0.15. A call at 1.35 subtracts 0.225,
            // and a call at 1.5 subtracts 0.075 and stops.
            float currentTLTime = TimeLine.GetInstance().TLTime();
            if (currentTLTime >= yOffsetStartTime)
            {
                float currentYOffsetPercent;
                if (lastApplyYOffsetTime < yOffsetStartTime)
                {
                    // A first call at or past the mid time (a rise shorter than a frame, or none)
                    // adds the whole rise, and the fall counts from the mid time.
                    currentYOffsetPercent = currentTLTime >= yOffsetMidTime ? 1f : (currentTLTime - yOffsetStartTime) / (yOffsetMidTime - yOffsetStartTime);
                    lastApplyYOffsetTime = Mathf.Min(currentTLTime, yOffsetMidTime);
                }
                else if (currentTLTime <= yOffsetMidTime)
                {
                    currentYOffsetPercent = (currentTLTime - lastApplyYOffsetTime) / (yOffsetMidTime - yOffsetStartTime);
                    lastApplyYOffsetTime = currentTLTime;
                }
                else if (lastApplyYOffsetTime < yOffsetMidTime)
                {
                    // Crossing the mid time is split: this call finishes only the rise, and the
                    // fall starts from the next call.
                    currentYOffsetPercent = (yOffsetMidTime - lastApplyYOffsetTime) / (yOffsetMidTime - yOffsetStartTime);
                    lastApplyYOffsetTime = yOffsetMidTime;
                }
                else if (currentTLTime <= yOffsetEndTime)
                {
                    currentYOffsetPercent = -(currentTLTime - lastApplyYOffsetTime) / (yOffsetEndTime - yOffsetMidTime);
                    lastApplyYOffsetTime = currentTLTime;
                }
                else if (lastApplyYOffsetTime < yOffsetEndTime)
                {
                    currentYOffsetPercent = -(yOffsetEndTime - lastApplyYOffsetTime) / (yOffsetEndTime - yOffsetMidTime);
                    lastApplyYOffsetTime = yOffsetEndTime;
                    applyYOffset = false;
                }
                else
                {
                    currentYOffsetPercent = 0;
                    applyYOffset = false;
                }
                // Height is floored at 0 after the increment.
                transform.position = new Vector3(transform.position.x, Mathf.Max(transform.position.y + yOffset * currentYOffsetPercent, 0f), transform.position.z);
            }
        }

        /// <summary>
        /// 开始新的移动
        /// </summary>
        private bool TryStartNewMovement()
        {
            // A frame is due up to 0.1 s before its time. A frame flagged isNormalPlayOnStart is
            // also held until the last match event is at or after its time, within 0.001. Because
            // only the head is peeked, a held frame also holds every frame queued behind it.
            TimeLine tl = TimeLine.GetInstance();
            if (playbackCenter.InPlaybackMode())
            {
                // Playback additionally requires the timeline to report isDuring.
                if (playbackQueue.Count > 0 && tl.isDuring() && tl.TLMatchTime() + 0.1 >= playbackQueue.Peek().time)
                {
                    if (playbackQueue.Peek().time <= _lastMatchEventTime + 0.001 || !playbackQueue.Peek().isNormalPlayOnStart)
                    {
                        var frame = playbackQueue.Dequeue();
                        OnNewMovement(frame);
                        return true;
                    }
                }
            }
            else
            {
                Frame movementFrame;
                if (movementBuffer.TryPeek(out movementFrame) && tl.TLMatchTime() + 0.1 >= movementFrame.time)
                {
                    if (movementFrame.time <= _lastMatchEventTime + 0.001 || !movementFrame.isNormalPlayOnStart)
                    {
                        movementBuffer.TryDequeue(out movementFrame);
                        OnNewMovement(movementFrame);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The stored time releases held frames in TryStartNewMovement. Interpolation runs only
        /// after a NormalPlayOn event; any other event freezes lerp-driven movement.
        /// </summary>
        internal void OnMatchEvent(MatchKeyFrame matchFrame)
        {
            _lastMatchEventTime = matchFrame.Time;

            if (matchFrame.MatchEvent == MatchEventType.NormalPlayOn)
            {
                doFrameLerp = true;
                doFrameRotationLerp = true;
            }
            else {
                doFrameLerp = false;
                doFrameRotationLerp = false;
            }
        }

        /// <summary>
        /// Every Save action gets the vertical correction, while only demo matches also snap
        /// rotation and replace the lerp with the horizontal correction. Rotation lerp is switched
        /// on for every action.
        /// </summary>
        internal void OnNewActionStart(Action currentAction, bool startFromStop)
        {
            if (currentAction.athleteAction.athleteActionType == AthleteAction.ActionType.Save)
            {
                if (GameHub.GetInstance().isDemoMatch)
                {
                    doFrameLerp = false;
                    InitOffsetOnSave(currentAction);
                    transform.rotation = currentAction.actionStartFrame.GetRotation();
                }
                InitYOffsetOnSave(currentAction);
            }
            doFrameRotationLerp = true;
        }

        /// <summary>
        /// The from pose is the previous target, not the transform, so the lerp always runs between
        /// consecutive frames.
        /// </summary>
        internal void OnNewMovement(Frame movementFrame)
        {
            fromPosition = toPosition;
            fromRotation = toRotation;
            toPosition = movementFrame.GetPosition();
            toRotation = movementFrame.GetRotation();
            toTime = movementFrame.time;
            // 移动帧的下发
            if (playbackCenter.InRecordMode())
                playbackCenter.RecordFrame(id, movementFrame);
        }

        private void InitOffsetOnSave(Action currentAction)
        {
            // The correction is measured from transform.position.GetProjectOnGround() to the
            // action's start frame position. A squared length of 0.1 or less snaps straight to
            // that position instead.
            offset = currentAction.actionStartFrame.GetPosition() - transform.position.GetProjectOnGround();
            applyOffset = offset.sqrMagnitude > 0.1f;
            if (applyOffset)
            {
                offsetStartTime = TimeLine.GetInstance().TLTime();
                // The correction lasts at least 0.2 s, or until the first ball touch if that is
                // later.
                offsetEndTime = Mathf.Max(offsetStartTime + 0.2f,
                                            offsetStartTime + currentAction.firstBallOffset.deltaTime);
                lastOffsetTime = offsetStartTime;
            }
            else
            {
                transform.position = currentAction.actionStartFrame.GetPosition();
            }
        }

        private void InitYOffsetOnSave(Action currentAction)
        {
            InitYOffset();

            var saveAction = currentAction.athleteAction.saveAction;
            // Skipped for actions without the ball and for saves whose IK goal is LeftFoot.
            if (currentAction.isWithBallAction && saveAction.ikGoal != AthleteAction.Save.SaveIKGoal.LeftFoot)
            {
                yOffset = saveAction.GetSavePosition().y - currentAction.firstBallOffset.offset.y;
                // Height differences below 0.1 in either direction are ignored.
                applyYOffset = Mathf.Abs(yOffset) >= 0.1f;
                if (applyYOffset)
                {
                    float currentTLTime = TimeLine.GetInstance().TLTime();
                    // The mid time is the first touch. Example: now 10.0 and deltaTime 0.5 give
                    // start 10.3, mid 10.5 and end 10.7; deltaTime 0.1 gives start 10.0, because
                    // the rise cannot begin before now.
                    yOffsetMidTime = currentTLTime + currentAction.firstBallOffset.deltaTime;
                    yOffsetStartTime = Mathf.Max(currentTLTime, yOffsetMidTime - Y_OFFSET_DURATION);
                    yOffsetEndTime = yOffsetMidTime + Y_OFFSET_DURATION;
                }
            }
        }
        #endregion

        #region playback
        /// <summary>
        /// A non-empty list snaps the transform to its first frame and enables lerping. The last
        /// match time is set to that frame's time, so flagged frames at that time are released. An
        /// empty list only clears the queue.
        /// </summary>
        internal void StartPlayback(List<Frame> frames)
        {
            if (frames.Count > 0)
            {
                DoReset(frames[0]);
                doFrameLerp = true;
                doFrameRotationLerp = true;
                _lastMatchEventTime = frames[0].time;
            }

            playbackQueue.Clear();

            for (int i = 0; i < frames.Count; i++)
            {
                playbackQueue.Enqueue(frames[i]);
            }
        }

        internal void StopPlayback()
        {
            playbackQueue.Clear();
        }
        #endregion

        /// <summary>
        /// 打点回调换边时需要重置数据到目标位置
        /// </summary>
        internal void DoReset(Frame resetFrame)
        {
            // Setting from and to equal to the reset pose keeps the lerp still until a new frame
            // arrives.
            transform.position = resetFrame.GetPosition();
            transform.rotation = resetFrame.GetRotation();
            fromPosition = transform.position;
            fromRotation = transform.rotation;
            toPosition = transform.position;
            toRotation = transform.rotation;

            forceFetch = true;
            doFrameRotationLerp = true;
        }


        /// <summary>
        /// Drops the transform and executor references.
        /// </summary>
        internal void Clear()
        {
            transform = null;
            actionExecutor = null;
        }
    }
}
