/*
 * Drives head look-at IK over a time window. Update eases a blend weight toward a target weight
 * and picks a world point to look at: the ball, the opposing goal, another player or a point off
 * either shoulder. Init binds the character and Start sets the starting weight; timing and weights
 * are public data. Targets too far behind or aside are swapped for a point rotated off forward,
 * and the chosen side is stored in the shared lookDirection. The methods mutate the struct, so it
 * must be updated through a variable or field, not a copy.
 */
using UnityEngine;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;

namespace ActionLayer
{
    public struct HeadIKAction
    {
        /// <summary>
        /// Fixed target ids that select special behaviours in Update; Update has no branch of its
        /// own for LOOK_AT_NOTHING_ID.
        /// </summary>
        public static readonly int LOOK_AT_NOTHING_ID = -1;

        public static readonly int LOOK_AT_LEFT_SHOULDER_ID = 100;

        public static readonly int LOOK_AT_RIGHT_SHOULDER_ID = 101;

        public static readonly int LOOK_AT_GATE_ID = 200;

        /// <summary>
        /// Rotations about the vertical axis: ±60° gives a glance to the side and ±120° a look back
        /// over the shoulder. Negative angles turn left.
        /// </summary>
        private static readonly Quaternion LEFT_ROTATE = Quaternion.AngleAxis(-60f, Vector3.up);

        private static readonly Quaternion RIGHT_ROTATE = Quaternion.AngleAxis(60f, Vector3.up);

        private static readonly Quaternion LEFT_ROTATE_BACK = Quaternion.AngleAxis(-120f, Vector3.up);

        private static readonly Quaternion RIGHT_ROTATE_BACK = Quaternion.AngleAxis(120f, Vector3.up);

        public float EndTime
        {
            get
            {
                return this.startTime + this.duration;
            }
        }

        public Vector3 TargetPosition { get; private set; }

        public bool isRunning { get; private set; }

        /// <summary>
        /// Clearing isRunning makes the first in-window Update reload startWeight.
        /// </summary>
        public void Init(int _id, Transform _transform, Transform _head)
        {
            this.isRunning = false;
            this.id = _id;
            this.transform = _transform;
            this.head = _head;
        }

        public void Start(float _startWeight)
        {
            this.startWeight = _startWeight;
        }

        /// <summary>
        /// Returns true until the window ends. Before startTime the weight is held at 0. From
        /// startTime through EndTime inclusive the action runs. After EndTime, isRunning is cleared
        /// and false is returned.
        /// </summary>
        public bool Update(float currentTime, float deltaTime)
        {
            if (currentTime < this.startTime)
            {
                this.weight = 0f;
                return true;
            }
            if (currentTime <= this.EndTime)
            {
                // On the first frame inside the window the weight jumps to startWeight, then eases
                // toward targetWeight each frame. For example, weight 0.2, target 1, deltaTime
                // 0.02 and lookSmoother 5 give a factor of 0.1 and a new weight of 0.28.
                if (!this.isRunning)
                {
                    this.isRunning = true;
                    this.weight = this.startWeight;
                }
                this.weight = Mathf.Lerp(this.weight, this.targetWeight, deltaTime * this.lookSmoother);

                // Branches are tested in order, so the shoulder ids are reached only when
                // GameHub.IsValidId rejects them. If no branch matches, TargetPosition keeps its
                // earlier value.
                if (this.targetId == Constants.BallId)
                {
                    this.TargetPosition = this.GetBallPosition();
                }
                else if (this.targetId == LOOK_AT_GATE_ID)
                {
                    Vector3 goalGatePosition = TeamStateManager.GetInstance().GetOppositeGoalGate(this.id);
                    this.TargetPosition = this.TuneTargetPosition(goalGatePosition);
                }
                else if (GameHub.IsValidId(this.targetId))
                {
                    Vector3 playerPosition = GameHub.GetInstance().GetPlayerPosition(this.targetId);
                    this.TargetPosition = this.TuneTargetPosition(playerPosition);
                }
                else if (this.targetId == LOOK_AT_LEFT_SHOULDER_ID)
                {
                    Vector3 lookPoint = this.transform.position + LEFT_ROTATE * this.transform.forward;
                    // The point is one unit out from the body along the rotated forward, raised to
                    // head height plus BallDeltaYAboveHead.
                    this.TargetPosition = new Vector3(lookPoint.x, this.head.position.y + Constants.BallDeltaYAboveHead, lookPoint.z);
                }
                else if (this.targetId == LOOK_AT_RIGHT_SHOULDER_ID)
                {
                    Vector3 lookPoint = transform.position + RIGHT_ROTATE * this.transform.forward;
                    this.TargetPosition = new Vector3(lookPoint.x, this.head.position.y + Constants.BallDeltaYAboveHead, lookPoint.z);
                }
                return true;
            }
            this.isRunning = false;
            return false;
        }

        // Private methods.

        /// <summary>
        /// 小于90度才看过去，否则看侧方
        /// </summary>
        private Vector3 GetBallPosition()
        {
            Vector3 ballPosition = BallActionExecutor.GetInstance().GetBallPosition();
            // Only the ground direction to the ball decides where to look; the ball's height is
            // clamped separately below.
            Vector3 characterToBall = (ballPosition - this.transform.position).GetProjectOnGround().normalized;

            Vector3 newBallPosition;

            float dot = Vector3.Dot(this.transform.forward, characterToBall);
            // With the ball behind (dot below 0), the head looks back over a shoulder rather than
            // turning through the body, and a positive cross product y means right. Past dot -0.98
            // the ball is almost straight behind and that sign can flip with tiny moves, so the
            // side already held is kept. It is picked there only while lookDirection is still
            // Undetermined.
            if (dot < 0)
            {
                if (this.lookDirection == LookDirection.Undetermined)
                {
                    this.lookDirection = Vector3.Cross(this.transform.forward, characterToBall).y > 0 ? LookDirection.Right : LookDirection.Left;
                }
                if (dot > -0.98f)
                {
                    if (Vector3.Cross(this.transform.forward, characterToBall).y > 0)
                    {
                        this.lookDirection = LookDirection.Right;
                    }
                    else
                    {
                        this.lookDirection = LookDirection.Left;
                    }
                }

                if (this.lookDirection == LookDirection.Left)
                {
                    newBallPosition = this.transform.position + LEFT_ROTATE_BACK * this.transform.forward;
                }
                else
                {
                    newBallPosition = this.transform.position + RIGHT_ROTATE_BACK * this.transform.forward;
                }

                // Behind the character, the allowed drop below the head is halved.
                ballPosition.y = Mathf.Clamp(ballPosition.y, this.head.position.y - Constants.BallDeltaYBelowHead * 0.5f, this.head.position.y + Constants.BallDeltaYAboveHead);

            }
            else
            {
                newBallPosition = this.transform.position + characterToBall;

                ballPosition.y = Mathf.Clamp(ballPosition.y, this.head.position.y - Constants.BallDeltaYBelowHead, this.head.position.y + Constants.BallDeltaYAboveHead);
            }

            // The result keeps the clamped ball height but takes x and z from the substitute
            // point, one unit from the body.
            ballPosition.x = newBallPosition.x;
            ballPosition.z = newBallPosition.z;

            return ballPosition;
        }

        private Vector3 TuneTargetPosition(Vector3 position)
        {
            Vector3 characterToPlayer = (position - this.transform.position).GetProjectOnGround().normalized;

            Vector3 newPosition;
            // Targets more than 60° off forward (dot under 0.5, the cosine of 60°) are swapped for
            // a point 60° to the same side, using the same sticky-side rule as GetBallPosition. A
            // player square to the right, with dot 0, gives the point 60° right.
            float dot = Vector3.Dot(this.transform.forward, characterToPlayer);
            if (dot < 0.5f)
            {
                if (this.lookDirection == LookDirection.Undetermined)
                {
                    this.lookDirection = Vector3.Cross(this.transform.forward, characterToPlayer).y > 0 ? LookDirection.Right : LookDirection.Left;
                }
                if (dot > -0.98f)
                {
                    if (Vector3.Cross(this.transform.forward, characterToPlayer).y > 0)
                    {
                        this.lookDirection = LookDirection.Right;
                    }
                    else
                    {
                        this.lookDirection = LookDirection.Left;
                    }
                }

                if (this.lookDirection == LookDirection.Left)
                {
                    newPosition = this.transform.position + LEFT_ROTATE * this.transform.forward;
                }
                else
                {
                    newPosition = this.transform.position + RIGHT_ROTATE * this.transform.forward;
                }
            }
            else
            {
                newPosition = this.transform.position + characterToPlayer;
            }
            // Unlike the ball case, the height here is fixed at head level.
            newPosition.y = this.head.position.y;
            return newPosition;
        }

        public override string ToString()
        {
            return string.Format("ik type: {0}, start weight: {1}, target weight: {2}, body weight: {3}, head weight: {4}, eyes weight: {5}, clamp weight: {6}, target id: {7}, start time: {8}, duration: {9}, look smoother: {10}", new object[]
            {
                this.ikType,
                this.startWeight,
                this.targetWeight,
                this.bodyWeight,
                this.headWeight,
                this.eyesWeight,
                this.clampWeight,
                this.targetId,
                this.startTime,
                this.duration,
                this.lookSmoother
            });
        }

        #region Data 

        public int ikType;

        public float weight;

        public float startWeight;

        public float targetWeight;

        public float bodyWeight;

        public float headWeight;

        public float eyesWeight;

        public float clampWeight;

        public int targetId;

        public float startTime;

        public float duration;

        public float lookSmoother;

        #endregion

        /// <summary>
        /// The character's own id, passed to GetOppositeGoalGate to find the goal to look at.
        /// </summary>
        private int id;

        private Transform transform;

        private Transform head;

        /// <summary>
        /// Shared by GetBallPosition and TuneTargetPosition. It starts Undetermined and, once set,
        /// is only switched between Left and Right.
        /// </summary>
        private LookDirection lookDirection;

        private enum LookDirection
        {
            Undetermined,
            Left,
            Right
        }
    }
}
