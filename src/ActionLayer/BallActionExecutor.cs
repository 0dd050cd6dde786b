/*
 * Moves the ball object along scripted actions (dribble, pass, shoot) taken from a FIFO queue, and
 * hands it to a free-flight controller when scripted control ends. An external scheduler calls
 * UpdateFunction each frame: it dequeues the next action when idle, chooses a worker delegate and,
 * for passes, a trajectory delegate, then runs that worker every frame until the action reports
 * its end. The isUnderEmulatorControl flag decides which side moves the ball: while true, queued
 * actions drive the transform; while false, Unity's Update runs BallFreeFlyController instead.
 * Match events, playback and free-fly invocation switch between the two by resetting the queue and
 * flipping that flag. Trajectory tuning values such as spin, gravity, Bezier points and bounce
 * thresholds are held in fields written through the WrapAttribute setters and read by the pass and
 * shoot functions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ActionLayer
{
    public class BallActionExecutor : MonoBehaviour, IBehaviorScheduler
    {
        /// <summary>
        /// Cached by GetInstance and cleared in OnDestroy, so a later GetInstance searches the
        /// scene again.
        /// </summary>
        private static BallActionExecutor instance;

        /// <summary>
        /// Created in Start and ticked at the top of every emulator-controlled UpdateFunction,
        /// before any ball action runs; HandleMatchEvent also forwards every match event to it.
        /// </summary>
        internal NewBallActionHandler newBallActionHandler;

        // for logic
        private Queue<BallAction> queue = new Queue<BallAction>();     // 用于缓存之后的ball action
        /// <summary>
        /// Stays set after its action ends; EndShootAction, SpeedUpCurrentPass and
        /// StopCurrentDribbleOnLastTouchBall read it whether or not it is still executing.
        /// </summary>
        private BallAction currentAct;                      // 当前球之行为
        /// <summary>
        /// Built from currentAct in InitAction and passed to the start event and to the spot-switch
        /// check on every executing frame.
        /// </summary>
        private BallSegment currentBallSeg;                 // 当前球段
        /// <summary>
        /// Read each dribble frame, so the ball follows this bone's live position and rotation
        /// instead of a precomputed path.
        /// </summary>
        private Transform dribbler_bone_ball;               // 球员带球骨
        /// <summary>
        /// True while queued actions move the ball through UpdateFunction; false while Update
        /// drives the free-fly controller. DoReset sets it; InvokeFreeFly, StopWorking and
        /// OnDeadBallScene clear it.
        /// </summary>
        private bool isUnderEmulatorControl = false;
        private delegate void BallActionWorker();	        // 球之行为的delegate方法，用于执行
        /// <summary>
        /// Set per action in InitAction to DoDribble, DoPass or DoShoot, and only called while
        /// isExecuting is true.
        /// </summary>
        private BallActionWorker applyAction;		        // 当前行为执行方法
        /// <summary>
        /// False means UpdateFunction will try to dequeue a new action on its next call;
        /// OnBallActionEnd, DoReset, Shoot and StopPlayback clear it.
        /// </summary>
        private bool isExecuting = false;		            // 当前行为是否正在执行
        /// <summary>
        /// Lets each worker fire OnBallActionStart once, on the first frame whose time has reached
        /// the action's start; InitAction and DoReset rearm it.
        /// </summary>
        private bool hasActionStarted = false;
        /// <summary>
        /// Set by HandleMatchEvent just before ending a running action so that OnBallActionEnd
        /// launches free flight; cleared once used and by DoReset.
        /// </summary>
        private bool isFreeFlyDue = false;
        /// <summary>
        /// Position before the current frame's move; OnBallActionEnd divides the last step by the
        /// frame delta to get a launch velocity.
        /// </summary>
        private Vector3 lastPosition;
        /// <summary>
        /// Per-frame spin angles are tuned for this rate, and each rotation multiplies by deltaTime
        /// * IDEAL_FPS; at 30 fps a delta of about 0.033 gives a factor of about 2, so the ball
        /// spins the same per second.
        /// </summary>
        private static readonly float IDEAL_FPS = 60.0f;    // 基础的FPS
        /// <summary>
        /// Common signature of the pass trajectory functions; several of them ignore destination or
        /// duration.
        /// </summary>
        private delegate void PassFunc(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration);// 传球方式的delegate
        private PassFunc applyPass;		                    // 传球方式的方式名
        private Vector3 rotateAxis = Vector3.zero;		    // 球滚动的方式（如何旋转）
        /// <summary>
        /// Degrees at IDEAL_FPS; the actual angle applied each frame is scaled by elapsed time.
        /// </summary>
        private float rotateAnglePerFrame;		            // 球每一帧应该旋转的度数
        // for trajectory
        private Vector3 bezierEnd;		                    // 贝塞尔曲线的终点
        private Vector3 bezierPoint;		                // 贝塞尔曲线控制点
        /// <summary>
        /// Never assigned elsewhere in this class, so the Bezier passes sample a curve that starts
        /// at zero and treat it as an offset from the pass origin.
        /// </summary>
        private Vector3 bezierStart = Vector3.zero;         // 贝塞尔曲线起始点
        /// <summary>
        /// Only Pass_Simulated_Dribble reads this value.
        /// </summary>
        private float dribbleHorizontalAcceleration = 0.0f; // 带球减速率
        /// <summary>
        /// Shared by SetVerticalInitialSpeed and SetBounceParams; whichever setter ran last
        /// supplies the value.
        /// </summary>
        private float verticalInitialSpeed = 0.0f;	        // 垂直初速度
        private float bounceTimeThreshold = 0.0f;	        // 触地时间
        private float bounceOffsetThreshold = 0.0f;	        // 反弹偏移
        private float verticalInitialSpeedBounce = 0.0f;    // 地上初速度
        /// <summary>
        /// Shared like verticalInitialSpeed: both setters overwrite it.
        /// </summary>
        private float gravity = 0.0f;		                // 重力

        // cached references
        private GameHub hub;
        private PlaybackCenter playbackCenter;
        private TimeLine timeline;
        private BallFreeFlyController freeFlyCtrl;

        #region basic
        /// <summary>
        /// Lazily finds the component in the scene on first use; returns null when none exists.
        /// </summary>
        public static BallActionExecutor GetInstance()
        {
            if (instance == null)
            {
                instance = (BallActionExecutor)FindObjectOfType(typeof(BallActionExecutor));
            }

            return instance;
        }

        /// <summary>
        /// Caches the hubs and creates the helpers; until something calls DoReset the ball stays
        /// under free-fly control.
        /// </summary>
        void Start()
        {
            hub = GameHub.GetInstance();
            playbackCenter = PlaybackCenter.GetInstance();
            timeline = TimeLine.GetInstance();
            newBallActionHandler = new NewBallActionHandler();
            freeFlyCtrl = new BallFreeFlyController(transform);
            isUnderEmulatorControl = false;
        }

        /// <summary>
        /// Unity's per-frame hook only drives free flight; scripted actions are advanced by
        /// UpdateFunction, which an external scheduler calls.
        /// </summary>
        void Update()
        {
            if (!isUnderEmulatorControl)
            {
                freeFlyCtrl.UpdateFunction();
            }
        }

        /// <summary>
        /// Dequeuing before executing lets a newly queued action move the ball in the same frame it
        /// is taken; lastPosition is stored before applyAction so the end-of-action velocity uses
        /// this frame's step.
        /// </summary>
        public void UpdateFunction()
        {
            if (isUnderEmulatorControl)
            {
                newBallActionHandler.UpdateFunction();

                if (!isExecuting)
                {
                    InitAction();
                }

                if (isExecuting)
                {
                    lastPosition = transform.position;
                    applyAction();
                    // Runs after the ball has moved, so the check sees this frame's position for
                    // the current segment.
                    GameHub.GetInstance().gameEvent.CheckBroadcastSpotSwitch(currentBallSeg);
                }
            }

        }

        /// <summary>
        /// Empty; the class moves the ball only in UpdateFunction.
        /// </summary>
        public void LateUpdateFunction()
        {
        }
        public void FixedUpdateFunction()
        {
        }

        // 初始化一个球的行为, 如果队列中有元素也即有之行为的话
        void InitAction()
        {
            // With an empty queue nothing happens and isExecuting stays false, so the ball holds
            // its pose until an action is added.
            if (queue.Count > 0)
            {
                currentAct = queue.Dequeue();

                // Recording happens at dequeue, so actions are logged in the order they start,
                // including ones whose start time is still ahead.
                if (playbackCenter.InRecordMode())
                {
                    playbackCenter.RecordBallAction(currentAct);
                }
                currentBallSeg = new BallSegment(currentAct);

                switch (currentAct.ballActionType)
                {
                    case BallAction.BallActionType.Dribble:
                        applyAction = DoDribble;
                        // The dribbler's bone is looked up once per action, not every frame.
                        dribbler_bone_ball = hub.GetPlayerActionExecutor(currentAct.dribble.dribbler).bone_ball;
                        break;
                    case BallAction.BallActionType.Pass:
                        // Pass and Shoot call the Lua bridge when the action is dequeued, before
                        // its first frame runs.
                        ActionLayerUtilsLuaBridge.InitBallAction(currentAct);
                        applyAction = DoPass;
                        // A pass type not listed here leaves applyPass as it was.
                        switch (currentAct.pass.passType)
                        {
                            case BallAction.BallPass.BallPassType.PassSimulatedDribble:
                                applyPass = Pass_Simulated_Dribble;
                                break;
                            case BallAction.BallPass.BallPassType.PassGroundStraight:
                                applyPass = Pass_GroundBall_Straight_Retarded;
                                break;
                            case BallAction.BallPass.BallPassType.Lob:
                                applyPass = Pass_Lob;          
                                break;
                            case BallAction.BallPass.BallPassType.UnloadBall:
                                applyPass = Pass_AirBall_Drop_Bounce_Once_Small;
                                break;
                            case BallAction.BallPass.BallPassType.PassRainbow:
                                applyPass = Pass_AirBall_Rainbow;
                                break;
                            case BallAction.BallPass.BallPassType.PassAirStraight:
                                applyPass = Pass_AirBall_Straight;
                                break;
                            case BallAction.BallPass.BallPassType.PassRainbowInCurve:
                                applyPass = Pass_AirBall_Rainbow_Middle_Curve_In;
                                break;
                            case BallAction.BallPass.BallPassType.PassRainbowOutCurve:
                                applyPass = Pass_AirBall_Rainbow_Middle_Curve_Out;
                                break;
                            case BallAction.BallPass.BallPassType.PassBounceOnce:
                                applyPass = Pass_AirBall_Bounce_Once;
                                break;
                            case BallAction.BallPass.BallPassType.DoubleHandsThrow:
                                applyPass = Pass_Double_Hands_Throw;
                                break;
                            case BallAction.BallPass.BallPassType.HeaderPass:
                                applyPass = Pass_Header;
                                break;
                        }
                        break;
                    case BallAction.BallActionType.Shoot:
                        ActionLayerUtilsLuaBridge.InitBallAction(currentAct);
                        applyAction = DoShoot;
                        break;
                }
                isExecuting = true;
                hasActionStarted = false;
            }
        }

        // 执行Dribble
        void DoDribble()
        {
            float currentTime = timeline.TLTime();
            // Before the start time the ball is left where it is and the action stays queued as
            // current.
            if (currentTime < currentAct.dribble.startTime)
            {
                return;
            }
            if (!hasActionStarted)
            {
                OnBallActionStart();
                hasActionStarted = true;
            }

            // Height is clamped to at least the ball radius, so a low bone never pushes the ball
            // below ground; x and z follow the bone exactly.
            transform.position = new Vector3(dribbler_bone_ball.position.x, Mathf.Max(Constants.BallRadius, dribbler_bone_ball.position.y), dribbler_bone_ball.position.z);
            transform.rotation = dribbler_bone_ball.rotation;

            // The end check follows the positioning, so the final frame still snaps the ball to
            // the bone.
            if (currentTime >= currentAct.dribble.endTime)
            {
                OnBallActionEnd();
            }
        }
        // 执行Pass
        void DoPass()
        {
            // causeShoot switches UpdatePercent to the compressed schedule that SpeedUpCurrentPass
            // turns on.
            float percent = UpdatePercent(currentAct.pass.startTime, currentAct.pass.endTime, timeline.TLTime(), currentAct.pass.causeShoot);
            if (percent == -1)
            {
                return; //还没启动，或者回退：not started, or rewound
            }
            if (!hasActionStarted)
            {
                OnBallActionStart();
                // The start event goes out for every pass, but the pass-start game event only for
                // passes that report IsActualPass.
                if (currentAct.pass.IsActualPass())
                    GameHub.GetInstance().gameEvent.OnPassStart(currentAct.pass);
                hasActionStarted = true;
            }
            // Duration is passed in seconds so the eased curves can use real-time physics as well
            // as percent.
            applyPass(currentAct.pass.startPosition, currentAct.pass.endPosition, rotateAxis, percent, currentAct.pass.endTime - currentAct.pass.startTime);
            // UpdatePercent returns exactly 1 once time has passed endTime, which is when this
            // pass ends.
            if (percent == 1.0f)
            {
                OnBallActionEnd();
            }
        }

        // 执行Shoot
        void DoShoot()
        {
            float time = timeline.TLTime();
            // Shoots always use the plain linear schedule, never the causeShoot compression.
            float percent = UpdatePercent(currentAct.shoot.startTime, currentAct.shoot.endTime, time);
            if (percent == -1)
            {
                return;
            }
            if (!hasActionStarted)
            {
                OnBallActionStart();
                hasActionStarted = true;
            }
            // Elapsed time since the shoot's start is passed along with percent.
            Shoot_Upward_Projectile(currentAct.shoot, time - currentAct.shoot.startTime, percent, currentAct.shoot.endTime - currentAct.shoot.startTime);
            if (percent == 1.0f)
            {
                OnBallActionEnd();
            }
        }

		// 行为开始更时的的一些事件触发
		void OnBallActionStart()
        {
            GameHub.GetInstance().gameEvent.OnBallActionStart(currentBallSeg);
            if (playbackCenter.InPlaybackMode())
            {
                playbackCenter.OnBallActionStartInPlayback(currentAct);
            }
        }

        /// <summary>
        /// Clearing isExecuting first makes the next UpdateFunction dequeue the following action. A
        /// shoot is reported to Lua with its final and previous positions; any other action starts
        /// free flight only when isFreeFlyDue was set.
        /// </summary>
        void OnBallActionEnd()
        {
            isExecuting = false;
            if(currentAct.ballActionType == BallAction.BallActionType.Shoot)
            {
                ActionLayerUtilsLuaBridge.OnShootBallEnds(currentAct.shoot, transform.position, lastPosition);
            }
            else if (isFreeFlyDue)
            {
                // Velocity is the last frame's displacement over its delta: moving 0.2 units in
                // 1/60 s launches at about 12 units per second. InvokeFreeFly also drops emulator
                // control.
                InvokeFreeFly((transform.position - lastPosition) / timeline.TLDeltaTime(), false);
                isFreeFlyDue = false;
            }           
        }

        /// <summary>
        /// Reports the shoot end to Lua without clearing isExecuting or touching the queue.
        /// </summary>
        public void EndShootAction()
        {
            if ((currentAct.ballActionType == BallAction.BallActionType.Shoot))
            {
                ActionLayerUtilsLuaBridge.OnShootBallEnds(currentAct.shoot, transform.position, lastPosition);
            }
        }

        // 更新当前时间所对应的percent
        float UpdatePercent(float startTime, float endTime, float currentTime, bool passCauseShoot = false)
        {
            if (currentTime < startTime)
            {
                return -1.0f;
            }
            if (currentTime > endTime)
            {
                return 1.0f;
            }
            // Windows no longer than the lead fall back to the linear mapping, which also keeps
            // the lead-based branch from dividing by a span of zero or less.
            if (!passCauseShoot || (endTime - startTime) <= GameEvent.SHOOT_ACTION_START_EVENT_TRIGGER_LEAD)
            {
                return (currentTime - startTime) / (endTime - startTime);
            }
            else
            {
                if (currentTime < (endTime - GameEvent.SHOOT_ACTION_START_EVENT_TRIGGER_LEAD))
                {
                    return (currentTime - startTime) / ((endTime - GameEvent.SHOOT_ACTION_START_EVENT_TRIGGER_LEAD) - startTime) * 0.98f;
                }
                else
                {
                    return 0.98f + (currentTime - endTime + GameEvent.SHOOT_ACTION_START_EVENT_TRIGGER_LEAD) / GameEvent.SHOOT_ACTION_START_EVENT_TRIGGER_LEAD * 0.02f;
                }
            }
        }
        #endregion

        #region WrappedMethodForLUA
        /// <summary>
        /// The setters below only store values; the trajectory functions read whatever was last set
        /// each frame, so changes affect a running pass straight away.
        /// </summary>
        [WrapAttribute]
        public void SetRotationAxisAndAngle(Vector3 _rotateAxis, float _rotateAnglePerFrame)
        {
            rotateAxis = _rotateAxis;
            rotateAnglePerFrame = _rotateAnglePerFrame;
        }

        /// <summary>
        /// Stores the rate that Pass_Simulated_Dribble passes to its easing.
        /// </summary>
        [WrapAttribute]
        public void SetDribbleHoriziontalAccleration(float _dribbleHorizontalAcceleration)
        {
            dribbleHorizontalAcceleration = _dribbleHorizontalAcceleration;
        }

        // 设置垂直初速度和重力
        [WrapAttribute]
        public void SetVerticalInitialSpeed(float _verticalInitialSpeed, float _gravity)
        {
            verticalInitialSpeed = _verticalInitialSpeed;
            gravity = _gravity;
        }

        // 设置球轨道的参考点
        [WrapAttribute]
        public void SetBezierPoint(Vector3 _bezierPoint, Vector3 _bezierEnd)
        {
            bezierPoint = _bezierPoint;
            bezierEnd = _bezierEnd;
        }

        // 设置回弹参数
        [WrapAttribute]
        public void SetBounceParams(float _bounceTimeThreshold, float _bounceOffsetThreshold, float _verticalInitialSpeed, float _verticalInitialSpeedBounce, float _gravity)
        {
            bounceTimeThreshold = _bounceTimeThreshold;
            bounceOffsetThreshold = _bounceOffsetThreshold;
            verticalInitialSpeed = _verticalInitialSpeed;
            verticalInitialSpeedBounce = _verticalInitialSpeedBounce;
            gravity = _gravity;
        }

        // Ball pass方式，为地面球球横向滚动
        void Pass_GroundBall_Straight_Retarded(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            Vector3 position = transform.position;
            float distance = Vector3.Distance(origin, destination);
            position.x = EaseType.easeVariablyRetardedMotion(origin.x, destination.x, percent, duration);
            position.y = EaseType.easeUniformlyHeight(percent, duration, distance) + Constants.BallRadius;
            position.z = EaseType.easeVariablyRetardedMotion(origin.z, destination.z, percent, duration);
            transform.position = position;

            // The spin factor 0.5 * percent + 0.5 grows from half to the full per-frame angle as
            // the pass goes from start to finish.
            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS * (0.5f * percent + 0.5f), rotateAxis) * transform.rotation;
        }

        // Ball pass方式，为模拟跑动
        void Pass_Simulated_Dribble(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            Vector3 position = transform.position;
            // Horizontal motion uses the stored dribble rate and ignores duration; height goes
            // linearly from origin to destination.
            position.x = EaseType.easeUniformlyRetardedMotionForDribble(origin.x, destination.x, percent, dribbleHorizontalAcceleration);
            position.z = EaseType.easeUniformlyRetardedMotionForDribble(origin.z, destination.z, percent, dribbleHorizontalAcceleration);
            position.y = EaseType.linear(origin.y, destination.y, percent);
            transform.position = position;

            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        // Ball pass方式，为空中球触地反弹且反弹后球低落幅度相对较小
        void Pass_AirBall_Bounce_Once(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            Vector3 position = transform.position;
            // x, z and y share bounceTimeThreshold, so the horizontal drag bounce and the vertical
            // bounce happen at the same moment of the pass.
            position.x = EaseType.easeWindDragMoveBounceOnce(origin.x, destination.x, percent, duration, bounceTimeThreshold, bounceOffsetThreshold);
            position.z = EaseType.easeWindDragMoveBounceOnce(origin.z, destination.z, percent, duration, bounceTimeThreshold, bounceOffsetThreshold);
            position.y = EaseType.easeVariablyRetardedVerticalUpwardProjectileBounceOnce(origin.y, destination.y, percent, duration, bounceTimeThreshold, verticalInitialSpeed, verticalInitialSpeedBounce, gravity);
            transform.position = position;

            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        // Ball pass方式，为彩虹球
        void Pass_AirBall_Rainbow(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            Vector3 position = transform.position;
            // Only the horizontal motion heads for the destination; height is a projectile from
            // origin.y set by verticalInitialSpeed and gravity and ignores destination.y.
            position.x = EaseType.easeWindDragMove(origin.x, destination.x, percent, duration, -0.65f);
            position.z = EaseType.easeWindDragMove(origin.z, destination.z, percent, duration, -0.65f);
            position.y = EaseType.easeVariablyRetardedVerticalUpwardProjectile(origin.y, verticalInitialSpeed, percent, duration, gravity);
            transform.position = position;

            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        // Ball pass方式，为彩虹球且传球员背向球门
        void Pass_AirBall_Rainbow_Middle_Curve_In(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            // The curve is computed in offsets from zero and then moved to origin; its y is then
            // replaced by the projectile height, so only x and z follow the curve.
            Vector3 position = EaseType.easeBezierCurve(bezierStart, bezierPoint, bezierEnd, percent);
            position += origin;
            position.y = EaseType.easeVariablyRetardedVerticalUpwardProjectile(origin.y, verticalInitialSpeed, percent, duration, gravity);
            transform.position = position;

            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        // Ball pass方式，为彩虹球且传球员面向球门
        void Pass_AirBall_Rainbow_Middle_Curve_Out(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            // Same as the curve-in variant; the two differ only in the control point and end that
            // the setter supplied.
            Vector3 position = EaseType.easeBezierCurve(bezierStart, bezierPoint, bezierEnd, percent);
            position += origin;
            position.y = EaseType.easeVariablyRetardedVerticalUpwardProjectile(origin.y, verticalInitialSpeed, percent, duration, gravity);
            transform.position = position;

            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        /// <summary>
        /// Horizontal motion is linear in percent; vertical is the same projectile used by the
        /// rainbow passes.
        /// </summary>
        void Pass_Double_Hands_Throw(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            Vector3 position = transform.position;

            position.x = EaseType.linear(origin.x, destination.x, percent);
            position.y = EaseType.easeVariablyRetardedVerticalUpwardProjectile(origin.y, verticalInitialSpeed, percent, duration, gravity);
            position.z = EaseType.linear(origin.z, destination.z, percent);

            transform.position = position;
			transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        /// <summary>
        /// Height comes from a percent-only drop-and-bounce curve from origin.y to destination.y,
        /// with the same drag motion as the rainbow pass on x and z.
        /// </summary>
        void Pass_AirBall_Drop_Bounce_Once_Small(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            Vector3 position = transform.position;
            position.x = EaseType.easeWindDragMove(origin.x, destination.x, percent, duration, -0.65f);
            position.y = EaseType.easeDropBounceOnce_Small(origin.y, destination.y, percent);
            position.z = EaseType.easeWindDragMove(origin.z, destination.z, percent, duration, -0.65f);         
            transform.position = position;
            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        /// <summary>
        /// Like the drop pass, but height follows the easeYCurve_Drop curve between the two
        /// heights.
        /// </summary>
        void Pass_Lob(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            Vector3 position = transform.position;
            position.x = EaseType.easeWindDragMove(origin.x, destination.x, percent, duration, -0.65f);
            position.y = EaseType.easeYCurve_Drop(origin.y, destination.y, percent);
            position.z = EaseType.easeWindDragMove(origin.z, destination.z, percent, duration, -0.65f);
            transform.position = position;
            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        /// <summary>
        /// Height eases toward destination.y with easeOutQuart, rising or falling fast at first and
        /// then settling.
        /// </summary>
        void Pass_AirBall_Straight(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            Vector3 position = transform.position;
            position.x = EaseType.linear(origin.x, destination.x, percent);
            position.y = EaseType.easeOutQuart(origin.y, destination.y, percent);     
            position.z = EaseType.linear(origin.z, destination.z, percent);

            transform.position = position;
            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        /// <summary>
        /// Moves the same way as Pass_AirBall_Rainbow.
        /// </summary>
        void Pass_Header(Vector3 origin, Vector3 destination, Vector3 rotateAxis, float percent, float duration)
        {
            Vector3 position = transform.position;
            position.x = EaseType.easeWindDragMove(origin.x, destination.x, percent, duration, -0.65f);
            position.z = EaseType.easeWindDragMove(origin.z, destination.z, percent, duration, -0.65f);
            position.y = EaseType.easeVariablyRetardedVerticalUpwardProjectile(origin.y, verticalInitialSpeed, percent, duration, gravity); ;
            transform.position = position;
            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        // Ball shoot方式，为射门
        void Shoot_Upward_Projectile(BallShoot shoot, float time, float percent, float duration)
        {
            Vector3 position = transform.position;
            position.x = EaseType.easeBezierCurveWithWindDrag(shoot.startPoint.x, shoot.projectedControlPoint.x, shoot.endPoint.x, percent, duration);
            position.y = EaseType.easeVariablyRetardedVerticalUpwardProjectile(shoot.startPoint.y, verticalInitialSpeed, percent, duration, gravity);
            position.z = EaseType.easeBezierCurveWithWindDrag(shoot.startPoint.z, shoot.projectedControlPoint.z, shoot.endPoint.z, percent, duration);
            transform.position = position;

            transform.rotation = Quaternion.AngleAxis(rotateAnglePerFrame * timeline.TLDeltaTime() * IDEAL_FPS, rotateAxis) * transform.rotation;
        }

        /// <summary>
        /// Motion from start position, velocity and acceleration at a given time; height uses a
        /// projectile bounded by the ball radius.
        /// </summary>
        void Free_Fly_Save(Vector3 startPosition, Vector3 initialSpeed, Vector3 acceleration, float time)
        {
            Vector3 position = transform.position;
            position.x = EaseType.easeUniformlyAccelerationLinearMotion(startPosition.x, initialSpeed.x, acceleration.x, time);
            position.y = EaseType.easeFixedVerticalUpwardProjectile(startPosition.y, Constants.BallRadius, initialSpeed.y, time);
            position.z = EaseType.easeUniformlyRetardedMotion(startPosition.z, initialSpeed.z, acceleration.z, time);
            transform.position = position;
        }

        /// <summary>
        /// Differs from Free_Fly_Save only on z, which uses accelerated motion instead of retarded
        /// motion.
        /// </summary>
        void Free_Fly_Hit(Vector3 startPosition, Vector3 initialSpeed, Vector3 acceleration, float time)
        {
            Vector3 position = transform.position;
            position.x = EaseType.easeUniformlyAccelerationLinearMotion(startPosition.x, initialSpeed.x, acceleration.x, time);
            position.y = EaseType.easeFixedVerticalUpwardProjectile(startPosition.y, Constants.BallRadius, initialSpeed.y, time);
            position.z = EaseType.easeUniformlyAccelerationLinearMotion(startPosition.z, initialSpeed.z, acceleration.z, time);
            transform.position = position;
        }

        /// <summary>
        /// Moves the transform only; the queue, the current action and the control mode are left as
        /// they are.
        /// </summary>
        public void ResetBallPosition(Vector3 ballPos)
        {
            transform.position = ballPos;
        }

        [WrapAttribute]
        public Vector3 GetBallPosition()
        {
            return transform.position;
        }

        [WrapAttribute]
        public Vector3 GetBallForward()
        {
            return transform.forward;
        }

        /// <summary>
        /// The handler sees every event first. NormalPlayOn gives control back to scripted actions
        /// with an empty queue. Any other event ends a running action with isFreeFlyDue set, so the
        /// ball flies on with its last velocity, and then drops emulator control.
        /// </summary>
        public void HandleMatchEvent(MatchKeyFrame meFrame, MatchEventType previousMatchEventType)
        {
            newBallActionHandler.OnMatchEvent(meFrame);
            if (meFrame.MatchEvent == MatchEventType.NormalPlayOn)
            {
                StopFreeFly();
                DoReset();
            }
            else
            {
                if (isExecuting)
                {
                    // Must be set before OnBallActionEnd, which reads it to decide on free flight.
                    isFreeFlyDue = true;
                    OnBallActionEnd();
                }

                StopWorking();
            }
        }

        #endregion

        /// <summary>
        /// With forceStart, DoReset empties the queue and restores emulator control first, so
        /// newAct is the only entry and starts on the next UpdateFunction; otherwise it waits
        /// behind queued actions.
        /// </summary>
        public void AddBallAction(BallAction newAct, bool forceStart = false)
        {
            if (forceStart)
            {
                DoReset();
            }
            queue.Enqueue(newAct);
        }

        // 这一函数仅供Automatffc使用，不动。
        [WrapAttribute]
        public void InvokeFreeFly(Vector3 velocity, bool isGoal)
        {
            // Dropping emulator control here makes Update drive free flight from the next frame,
            // while UpdateFunction stops moving the ball.
            isUnderEmulatorControl = false;
            freeFlyCtrl.StartFreeFly(velocity, isGoal);
        }

        // 这一函数仅供Automatffc使用，不动。
        [WrapAttribute]
        public void OnFreeFlyBounceOnGround(float _horizontalSpeedMag, Vector3 _horiziontalDirection, float _verticalSpeed)
        {
            freeFlyCtrl.OnFreeFlyBounceOnGround(_horizontalSpeedMag, _horiziontalDirection, _verticalSpeed);
        }

        // 这一函数仅供Automatffc使用，不动。
        [WrapAttribute]
        public void OnFreeFlyCollision(float _horizontalSpeedMag, Vector3 _horiziontalDirection, float _verticalSpeed)
        {
            freeFlyCtrl.OnFreeFlyCollision(_horizontalSpeedMag, _horiziontalDirection, _verticalSpeed);
        }

        /// <summary>
        /// Ends a running dribble early; with isFreeFlyDue false only the end-of-action bookkeeping
        /// runs.
        /// </summary>
        public void StopCurrentDribbleOnLastTouchBall()
        {
            if (isExecuting && currentAct.ballActionType == BallAction.BallActionType.Dribble)
            {
                OnBallActionEnd();
            }
        }

        // 被AI射门表现呼叫
        public void Shoot(BallShoot ballShoot)
        {
            isExecuting = false;
            BallAction ballAct = new BallAction();
            ballAct.ballActionType = BallAction.BallActionType.Shoot;
            ballAct.shoot = ballShoot;
            AddBallAction(ballAct);
        }

        /// <summary>
        /// Puts the executor back in scripted mode with no current or pending action; free flight
        /// is not stopped here, and callers that need that call StopFreeFly first.
        /// </summary>
        private void DoReset()
        {
            isUnderEmulatorControl = true;
            isExecuting = false;
            hasActionStarted = false;
            isFreeFlyDue = false;
            queue.Clear();
        }

        private void StopWorking()
        {
            isUnderEmulatorControl = false;
        }

        private void StopFreeFly()
        {
            freeFlyCtrl.StopFreeFly();
        }

        /// <summary>
        /// Neither scripted actions nor an active free flight move the ball afterwards, although
        /// Update still ticks the free-fly controller.
        /// </summary>
        internal void OnDeadBallScene()
		{
            isUnderEmulatorControl = false;
            StopFreeFly();
        }

        void OnDestroy()
        {
            instance = null;
            freeFlyCtrl.OnDestroy();
        }

        /// <summary>
        /// Turning on causeShoot makes the rest of this pass use the compressed UpdatePercent
        /// schedule, so it reaches 98% progress a lead's length before its end time.
        /// </summary>
        public void SpeedUpCurrentPass(int catcherId)
        {
            if(currentAct.ballActionType == BallAction.BallActionType.Pass && currentAct.pass.catcherId == catcherId)
            {
                currentAct.pass.causeShoot = true;
            }
        }




        #region Playback
        /// <summary>
        /// Stops free flight and resets before queuing, so the playback list runs in its given
        /// order from a clean state.
        /// </summary>
        public void StartPlayback(List<BallAction> ballActions)
        {
            StopFreeFly();
            DoReset();
            for (int i = 0; i < ballActions.Count; i++)
			{
                queue.Enqueue(ballActions[i]);
            }
        }

        /// <summary>
        /// Empties the queue and idles the executor but leaves the control mode as it is.
        /// </summary>
        public void StopPlayback()
		{
            isExecuting = false;
            queue.Clear();
        }
        #endregion
    }

}
