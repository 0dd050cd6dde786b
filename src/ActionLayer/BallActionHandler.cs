using UnityEngine;
using System;

namespace ActionLayer {
	public class BallActionHandler: IBehaviorScheduler {
		private int id;
		private Transform transform;
		private Transform dummy_root;
		private Transform bone_ball;
		private PlayerActionExecutor actionExecutor;

		// Shoot Related Fields
		private bool isInShootingPeriod;
		private bool triggerAboutToShootEvent;
		private bool triggerShootActionStartEvent;
		private ShootKeyFrame shootKF;
		private Action shootAction;
		private bool isWaitingShootResult;
		private AthleteAction.PostShoot postShoot;
		private bool isWaitingShootOut;

		private PlaybackCenter playbackCenter;

		
		internal BallActionHandler(int id, Transform transform, Transform dummy_root, Transform bone_ball, PlayerActionExecutor actionExecutor) {
			this.id = id;
			this.transform = transform;
			this.dummy_root = dummy_root;
			this.bone_ball = bone_ball;
			this.actionExecutor = actionExecutor;

			// init shoot booleans as false.
			InitShootBooleans(false);

			playbackCenter = PlaybackCenter.GetInstance();
		}

		public void UpdateFunction() {
			
			if (playbackCenter.InPlaybackMode()) {
				return;
			}
			
			// Shoot Logic
			if (isInShootingPeriod) {
				TriggerShootEvent();

				// waiting for shoot Result first
				if (!triggerShootActionStartEvent && isWaitingShootResult) {
					TryGetShootResult();
				}

				// waiting for shoot ball to fly
				if (isWaitingShootOut) {
					GeneratePostShoot();
				}
			}
		}

		public void LateUpdateFunction () {}

		public void FixedUpdateFunction () {}



		/*  Shoot Logic  */
		private void InitShootBooleans(bool isOn) {
			isInShootingPeriod = isOn;
			triggerAboutToShootEvent = isOn;
			triggerShootActionStartEvent = isOn;
			isWaitingShootResult = isOn;
			isWaitingShootOut = false;
		}

		private void GenerateShoot(Action currentAction) {
			shootKF = new ShootKeyFrame {
				time = currentAction.GetLastBallTime(),
				ballPosition = currentAction.GetLastBallPosition(),
				playerPosition = currentAction.actionStartFrame.GetPosition()
			};
			shootAction = currentAction;
			InitShootBooleans(true);
		}

		private void GenerateSaveFreeFly(Action currentAction) {
			ActionLayerUtilsLuaBridge.OnSaveBounceFreeFly(transform.position, currentAction, 
				BallActionExecutor.GetInstance().GetBallPosition());
		}

		private void OnShootBallFlyStart(AthleteAction.PostShoot postShoot) {
			BallActionExecutor ballActionExecutor = BallActionExecutor.GetInstance();
            Vector3 startPoint = ballActionExecutor.GetBallPosition();
			startPoint.y = ActionUtils.RoundWithMinStep(shootAction.GetLastBallPosition().y, 0.1f);
            Vector3 endPoint = postShoot.GetTargetPosition();
            Vector3 control = postShoot.GetControlPosition();
            
			BallShoot ballShoot = new BallShoot {
				startTime = TimeLine.GetInstance().TLTime(),
				endTime = TimeLine.GetInstance().TLTime() + postShoot.flyDuration,
				startPoint = startPoint,
				endPoint = endPoint,
				projectedControlPoint = control,
				shooterId = id,
				shootResult = postShoot.shootResult,
			};
			ballActionExecutor.Shoot(ballShoot);
			GameHub.GetInstance().gameEvent.OnShootStart(ballShoot);
			GameHub.GetInstance().OnShootBallFlyStart(ballShoot, postShoot);
			
			isInShootingPeriod = false;
		}

		private void GeneratePostShoot() {
			if (isWaitingShootResult) {
				TryGetShootResult();
				if (isWaitingShootResult) {
					TimeLine.GetInstance().StopTimeProceed();
				}
			}
			if (!isWaitingShootResult) { // made sure, shoot ball out
				TimeLine.GetInstance().ResumeTimeProceed();
				isWaitingShootOut = false;
				OnShootBallFlyStart(postShoot);
			}
		}

		private void TryGetShootResult() {
			if (actionExecutor.stateHandler.TryGetPostShoot(out Action actionOnShootResult)) {
				if (actionOnShootResult.athleteAction.postShootAction.shootResult == ShootResult.Miss) {
					Vector3 adjustPos = ActionUtils.AdjustGoalEndPosition(actionOnShootResult.athleteAction.postShootAction.GetTargetPosition());
					actionOnShootResult.athleteAction.postShootAction.targetPosition.x = adjustPos.x;
					actionOnShootResult.athleteAction.postShootAction.targetPositionHeight = adjustPos.y;
				}
				
				postShoot = actionOnShootResult.athleteAction.postShootAction;
				GameHub.GetInstance().gameEvent.OnPostShoot(shootAction.athleteAction.shootAction, postShoot);	
				
				isWaitingShootResult = false;
			}
		}
		/*  Shoot Logic  */
		
		internal void OnNewWithBallActionStart(Action currentAction) {
			if (currentAction.athleteAction.athleteActionType == AthleteAction.ActionType.None) {
				#if UNITY_EDITOR || ENABLE_LOG
				Debug.LogError("R U kidding me? This is not a with ball action! " + currentAction);
				#endif
				return;
			}

			/* reset the dummy root */
			dummy_root.position = transform.position;

			if (currentAction.athleteAction.athleteActionType == AthleteAction.ActionType.Shoot && !playbackCenter.InPlaybackMode()) {
				GenerateShoot(currentAction);
			}
		}

		internal void OnFirstTouchBall(Action currentAction) {
			if (currentAction.athleteAction.athleteActionType == AthleteAction.ActionType.Save &&
				currentAction.athleteAction.saveAction.shootResult == ShootResult.Bounced) {
				BallActionExecutor ballActionExecutor = BallActionExecutor.GetInstance();
				if (ballActionExecutor != null)
					ballActionExecutor.EndShootAction();
				GenerateSaveFreeFly(currentAction);
			}
		}

		internal void OnLastTouchBall(Action currentAction) {
			if (currentAction.firstBallOffset.normalizedTime < currentAction.lastBallOffset.normalizedTime) {
				if ((currentAction.athleteAction.athleteActionType != AthleteAction.ActionType.Dribble) || !currentAction.athleteAction.dribbleAction.isStolen) {
					BallActionExecutor ballActionExecutor = BallActionExecutor.GetInstance();
					if  (ballActionExecutor != null)
						ballActionExecutor.StopCurrentDribbleOnLastTouchBall();
				}
			}

			if (currentAction.athleteAction.athleteActionType == AthleteAction.ActionType.Shoot) {
				isWaitingShootOut = true;
			}
		}
		

		internal void OnMatchEvent(MatchEventType matchEvent, MatchEventType previousMatchEventType) {
			// Func: Called when an match event enters
		}

		internal void DoReset(Action resetAction, MatchEventType previousMatchEventType) {
			if (resetAction.isWithBallAction) {
				Vector3 position = resetAction.GetFirstBallPosition();
				BallActionExecutor ballActionExecutor = BallActionExecutor.GetInstance();
				if (ballActionExecutor != null) {
					ballActionExecutor.ResetBallPosition(position);
					TeamStateManager.GetInstance().OnBallHandlerChange(id);
					GameHub.GetInstance().gameEvent.OnNormalPlayOnStarts(TeamStateManager.GetInstance().ballHandler, previousMatchEventType);
				}
			}
		}

		
		
		private void TriggerShootEvent() {
			float currentTLTime = TimeLine.GetInstance().TLTime();
			if (triggerAboutToShootEvent && currentTLTime + GameEvent.ABOUT_TO_SHOOT_EVENT_TRIGGER_LEAD >= shootKF.time) {
				GameHub.GetInstance().gameEvent.OnAboutToShoot(id, shootKF.ballPosition, shootKF.playerPosition);
				triggerAboutToShootEvent = false;
			}
			if (triggerShootActionStartEvent && currentTLTime + GameEvent.SHOOT_ACTION_START_EVENT_TRIGGER_LEAD >= shootKF.time) {
				GameHub.GetInstance().gameEvent.OnShootActionStart(id, shootAction);
				triggerShootActionStartEvent = false;
			}
		}

		internal void Clear() {
			transform = null;
			bone_ball = null;
			actionExecutor = null;
		}
	}

	public class BallFreeFlyController {
		private static readonly float BALL_RADIUS = 0.1f;
		private static readonly float GRAVITY = -9.8f;
		private static readonly float GRASS_DRAG = -4.0f;
		private static readonly float AIR_DRAG = -0.5f;
		private static readonly float ROLL_TO_IDLE_SPEED_THRESHOLD = 0.4f;
		public static readonly float DROP_TO_ROLL_SPEED_THRESHOLD = 0.98f;
		private static readonly float HORIZIONTAL_MIN_SPEED_DROP = 0.5f;
		private static readonly float AD_BOARD_FRONT_POSITION_Z = 60.0f;
		private static readonly float AD_BOARD_FRONT_POSITION_Y = 1.2f;
		private static readonly float AD_BOARD_BACK_POSITION_Z = 65.0f;
		private static readonly float AD_BOARD_BACK_POSITION_Y = 2.8f;
		private static readonly float CHECK_AD_BOARD_DURATION = 1f;
		private static readonly float GOAL_GATE_POSITION_X_INSIDE = 3.65f;
		private static readonly float GOAL_GATE_POSITION_X_OUTSIDE = 3.75f;
		private static readonly float GOAL_GATE_POSITION_Y_INSIDE = 2.27f;
		private static readonly float GOAL_GATE_POSITION_Y_OUTSIDE = 2.47f;
		private static readonly float GOAL_GATE_POSITION_Z = 57.3f;
		private static readonly float GOAL_LINE_POSITION_Z = 55.0f;

		private FreeFlyBall ball;
		private Transform transform;
		private float lastCheckAdBoard;
		private Vector3 lastPosition;

		public enum GoalCollider {
			Invalid = 0,
			Back = 1,
			Side = 2,
			Up = 3,
			AdBoard = 4
		};

		public BallFreeFlyController(Transform _transform) {
			transform = _transform;
			ball = new FreeFlyBall();
			ball.motion = FreeFlyBall.Motion.Idle;
		}

		public void StartFreeFly(Vector3 velocity, bool isGoal) {
			ball.InitFreeFly(velocity, transform.position, isGoal);
			lastCheckAdBoard = 0;
			lastPosition = transform.position;
		}

		public void OnFreeFlyBounceOnGround(float _horizontalSpeedMag, Vector3 _horiziontalDirection, float _verticalSpeed) {
			ball.SetFreeFly(_horizontalSpeedMag, _horiziontalDirection, _verticalSpeed);
		}

		public void OnFreeFlyCollision(float _horizontalSpeedMag, Vector3 _horiziontalDirection, float _verticalSpeed) {
			ball.ReInitFreeFly(_horizontalSpeedMag, _horiziontalDirection, _verticalSpeed, transform.position);
		}

		public void StopFreeFly() {
			ball.motion = FreeFlyBall.Motion.Idle;
		}

		public void UpdateFunction() {
			if (ball.motion != FreeFlyBall.Motion.Idle) {
				switch(ball.motion) {
					case FreeFlyBall.Motion.Dropping:
						Dropping(Time.deltaTime);
						if (transform.position.y <= BALL_RADIUS) {
							if (Mathf.Abs(ball.verticalSpeed) <= DROP_TO_ROLL_SPEED_THRESHOLD) {
								DropToRoll();
							} else {
								BounceOnGround();
							}
						}
						break;
					case FreeFlyBall.Motion.RollingOnGround:
						RollingOnGround(Time.deltaTime);
						if (ball.horizontalSpeedMag <= ROLL_TO_IDLE_SPEED_THRESHOLD) {
							RollToIdle();
						}
						break;
				}
				CheckCollision();
				lastPosition = transform.position;
			}
		}

		private void Dropping(float duration) {
			float horizontalMovance = CalDistance_UniformlyAcceleratedRectilinearMotion(ball.horizontalSpeedMag, AIR_DRAG, duration);
			float verticalMovance = CalDistance_UniformlyAcceleratedRectilinearMotion(ball.verticalSpeed, GRAVITY, duration);
			transform.position = transform.position + horizontalMovance * ball.horizontalDirection + verticalMovance * Vector3.up;
			
			// rotation change per frame
			float horizontalRotation = horizontalMovance / (BALL_RADIUS * Mathf.PI) * 360.0f;
			transform.rotation = Quaternion.AngleAxis(horizontalRotation, ball.rotateAxis) * transform.rotation;
			
			// velocity change for next frame
			if (ball.horizontalSpeedMag > HORIZIONTAL_MIN_SPEED_DROP) {
				ball.horizontalSpeedMag = CalSpeed_UniformlyAcceleratedRectilinearMotion(ball.horizontalSpeedMag, AIR_DRAG, duration);
			}
			ball.verticalSpeed = CalSpeed_UniformlyAcceleratedRectilinearMotion(ball.verticalSpeed, GRAVITY, duration);
		}

		private void RollingOnGround(float duration) {
			float horizontalMovance = CalDistance_UniformlyAcceleratedRectilinearMotion(ball.horizontalSpeedMag, GRASS_DRAG, duration);
			transform.position = transform.position + horizontalMovance * ball.horizontalDirection;
			
			// rotation change per frame
			float horizontalRotation = horizontalMovance / (BALL_RADIUS * Mathf.PI) * 180.0f;
			transform.rotation = Quaternion.AngleAxis(horizontalRotation, ball.rotateAxis) * transform.rotation;

			// velocity change for next frame
			ball.horizontalSpeedMag = CalSpeed_UniformlyAcceleratedRectilinearMotion(ball.horizontalSpeedMag, GRASS_DRAG, duration);
		}

		private void BounceOnGround() {
			transform.position = new Vector3(transform.position.x, BALL_RADIUS, transform.position.z);
			ball.position = transform.position;
			ActionLayerUtilsLuaBridge.OnFreeFlyBallBounceOnGround(ball);
		}

		private void DropToRoll() {
			ball.motion = FreeFlyBall.Motion.RollingOnGround;
			ball.verticalSpeed = 0f;
			transform.position = new Vector3(transform.position.x, BALL_RADIUS, transform.position.z);
		}

		private void RollToIdle() {
			ball.motion = FreeFlyBall.Motion.Idle;
		}

		private void CheckCollision() {
			if (Mathf.Abs(transform.position.z) >= GOAL_LINE_POSITION_Z) {
				if (ball.isGoal) {
					CheckGateCollision(GOAL_GATE_POSITION_X_INSIDE - BALL_RADIUS, GOAL_GATE_POSITION_Y_INSIDE - BALL_RADIUS, GOAL_GATE_POSITION_Z);
				} else {
					if (!CheckGateCollision(GOAL_GATE_POSITION_X_OUTSIDE + BALL_RADIUS, GOAL_GATE_POSITION_Y_OUTSIDE + BALL_RADIUS, GOAL_GATE_POSITION_Z + BALL_RADIUS)) {
						CheckHitAdBoard();
					}
				}
			}
		}

		private bool CheckGateCollision(float borderX, float borderY, float borderZ) {
			GoalCollider hitGoalCollider = GoalCollider.Invalid;
			if (ball.isGoal) {
				if (Mathf.Abs(transform.position.z) >= borderZ) {
					transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Sign(transform.position.z) * borderZ);
					hitGoalCollider = GoalCollider.Back;
				}
				if (Mathf.Abs(transform.position.y) >= borderY) {
					transform.position = new Vector3(transform.position.x, borderY, transform.position.z);
					hitGoalCollider = GoalCollider.Up;
				}
				if (Mathf.Abs(transform.position.x) >= borderX) {
					transform.position = new Vector3(Mathf.Sign(transform.position.x) * borderX, transform.position.y, transform.position.z);
					hitGoalCollider = GoalCollider.Side;
				}
			} else {
				if (Mathf.Abs(transform.position.z) <= borderZ) {
					if (Mathf.Abs(transform.position.x) <= borderX) {
						if (transform.position.y <= borderY) {
							if (Mathf.Abs(lastPosition.z) > borderZ) {
								transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Sign(transform.position.z) * borderZ);
								hitGoalCollider = GoalCollider.Back;
							} else if (lastPosition.y > borderY) {
								transform.position = new Vector3(transform.position.x, borderY, transform.position.z);
								hitGoalCollider = GoalCollider.Up;
							} else {
								transform.position = new Vector3(Mathf.Sign(transform.position.x) * borderX, transform.position.y, transform.position.z);
								hitGoalCollider = GoalCollider.Side;
							}
						}
					}
				}
			}
			if (hitGoalCollider != GoalCollider.Invalid) {
				ball.position = transform.position;
				ActionLayerUtilsLuaBridge.OnFreeFlyBallHitCollider(ball, hitGoalCollider);
			}
			return hitGoalCollider != GoalCollider.Invalid;
		}

		private void CheckHitAdBoard() {
			if (TimeLine.GetInstance().TLTime() - lastCheckAdBoard >= CHECK_AD_BOARD_DURATION) {
				if ((Mathf.Abs(transform.position.z) >= AD_BOARD_FRONT_POSITION_Z && Mathf.Abs(transform.position.y) <= AD_BOARD_FRONT_POSITION_Y) ||
					(Mathf.Abs(transform.position.z) >= AD_BOARD_BACK_POSITION_Z && Mathf.Abs(transform.position.y) <= AD_BOARD_BACK_POSITION_Y)) {
					ball.position = transform.position;
					ActionLayerUtilsLuaBridge.OnFreeFlyBallHitCollider(ball, GoalCollider.AdBoard);
					lastCheckAdBoard = TimeLine.GetInstance().TLTime();
				}
			}
		}

		private static float CalSpeed_UniformlyAcceleratedRectilinearMotion(float initialSpeed, float acceleration, float duration) {
			return initialSpeed + acceleration * duration;
		}

		private static float CalDistance_UniformlyAcceleratedRectilinearMotion(float initialSpeed, float acceleration, float duration) {
			return initialSpeed * duration + 0.5f * acceleration * duration * duration;
		}
		
		public void OnDestroy() {
			transform = null;
		}
	}
}
