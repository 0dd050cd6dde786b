/*
 * Drives one player's animation-side logic. Awake finds the Dummy_root and Bone_ball children,
 * takes the id from the object's name and registers the player, its Animator and this executor
 * with GameHub. Start then builds the ball, state, transform and IK handlers, plus a manual
 * executor that shares the state handler's action buffer. Each update fans out to those handlers
 * unless another system has taken the player over. Action and ball-touch notifications pass the
 * state handler's current action on to the transform, IK, ball and upper-body code, and
 * NormalPlayOn match events reset them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ActionLayer
{
	public class PlayerActionExecutor : MonoBehaviour, IBehaviorScheduler
	{
		#region
		/** Animator就是当前对象自己的那个Animator，这点非常重要，不可引用其他对象的导致放出来的动作某一帧的位置不对 */

		/*自己Animator*/
		private Animator anim;
		/*Dummy_root*/
		private Transform dummy_root;
		/*Bone_ball*/
		internal Transform bone_ball;
		/*球员id*/
		private int id;
		/*球权处理器*/
		internal BallActionHandler ballHandler;

		/*状态管理器*/
		public PlayerStateHandler stateHandler;

		/*Transform管理器*/
		internal PlayerTransformHandler transformHandler;

		/*IK管理器*/
		private IKHandler ikHandler;

		/*手动调整管理器*/
		internal ManualActionExecutor manualActionExecutor;
		/// <summary>
		/// Optional upper-body executor on the same object; every use below is null-checked, so the
		/// player works without one.
		/// </summary>
		private PlayerUpperBodyExecutor ubExecutor;

		/*是否门将*/
		private bool isGoalKeeper;

		/*最近进行的防守动作*/
		internal Action saveAction;
		#endregion

		/// <summary>
		/// None means this executor drives the player; DeadBallTime is set by
		/// DeadBallTimeInterrupt.
		/// </summary>
		public enum TakeOverBy
		{
			None,
			DeadBallTime
		}

		/// <summary>
		/// While this is anything but None, UpdateFunction and LateUpdateFunction skip every
		/// handler, and the handlers keep their state until the flag is cleared.
		/// </summary>
		public TakeOverBy takeOverBy{get;private set;}

		#region
		private void Awake()
		{
			dummy_root = transform.Find("Dummy_root");
			bone_ball = transform.Find("Bone_ball");
			// The id comes from the GameObject's name, so renaming the object changes which player
			// it registers as.
			id = GameHub.GetPlayerIdByName(name);
			anim = GetComponent<Animator>();

			// Registration happens in Awake, before the Start calls of objects loaded with it, so
			// they can already look this player up by id.
			GameHub.GetInstance().RegisterPlayer(id, transform, anim, this);
		}

		/** 结点初始化在Awake之后，因为需要在先执行完Awake再执行Start的语法情况下进行初始化，所以把结点初始化放在这里 */
		private void Start()
		{
			// The handlers are built here, and every update method dereferences them, so none of
			// those methods may run before Start.
			ballHandler = new BallActionHandler(id, transform, dummy_root, bone_ball, this);
			stateHandler = new PlayerStateHandler(id, anim, this);
			transformHandler = new PlayerTransformHandler(id, transform, this);
			ikHandler = new IKHandler(anim);

			ubExecutor = GetComponent<PlayerUpperBodyExecutor>();



			// The manual executor takes the state handler's ActionBuffer, so it has to be created
			// after stateHandler.
			manualActionExecutor = new ManualActionExecutor(id, transform, this, stateHandler.ActionBuffer);

			takeOverBy = TakeOverBy.None;
			
			isGoalKeeper = GameHub.IsGoalKeeper(id);
		}

		private void OnDestroy()
		{
			// The null checks cover an object destroyed before Start ran, when the handlers were
			// never created.
			if (ballHandler != null)
			{
				ballHandler.Clear();
				ballHandler = null;
			}

			if (stateHandler != null)
			{
				stateHandler.Clear();
				stateHandler = null;
			}

			if (transformHandler != null)
			{
				transformHandler.Clear();
				transformHandler = null;
			}
		}

		/* Update是在Animation更新之前调用，FixedUpdate是在引擎移动物体之前调用 */

		public void UpdateFunction()
		{
			// The whole update is skipped while the player is taken over; no handler is paused on
			// its own.
			if(takeOverBy == TakeOverBy.None)
			{
				manualActionExecutor.UpdateFunction();
				ballHandler.UpdateFunction();
				transformHandler.UpdateFunction();
				stateHandler.UpdateFunction();
			}
		}

		public void LateUpdateFunction()
		{
			if(takeOverBy == TakeOverBy.None)
			{
				transformHandler.LateUpdateFunction();
			}
		}

		public void FixedUpdateFunction()
		{
			
		}

		private void OnAnimatorIK()
		{
			ikHandler.OnAnimatorIK();
		}
		#endregion


		#region //供内部调用

		/** 动作开始 */
		internal void NotifyNewActionStart(bool startFromStop)
		{
			//NotifyNewActionStart in PlayerStateHandler have already change current action to new action
			Action newAction = stateHandler.CurrentAction;

			// Only Save actions are stored, so saveAction keeps the latest save even after later
			// actions start.
			if (newAction.athleteAction.athleteActionType == AthleteAction.ActionType.Save)
			{
				saveAction = stateHandler.CurrentAction;
			}

			transformHandler.OnNewActionStart(stateHandler.CurrentAction, startFromStop);

			// Ball-related work runs only for with-ball actions, and Save actions among them also
			// start the IK handler.
			if (stateHandler.CurrentAction.isWithBallAction)
			{
				if (stateHandler.CurrentAction.athleteAction.athleteActionType == AthleteAction.ActionType.Save)
				{
					ikHandler.OnNewSaveActionStart(stateHandler.CurrentAction);
				}

				ballHandler.OnNewWithBallActionStart(stateHandler.CurrentAction);
				TeamStateManager.GetInstance().OnWithBallActionStart(id, stateHandler.CurrentAction);
			}

			if (ubExecutor != null)
			{
				ubExecutor.OnNewActionStart(stateHandler.CurrentAction);
			}

			GameHub.GetInstance().gameEvent.OnPlayerActionStart(id, stateHandler.CurrentAction);
		}

		/** 第一次接球 */
		internal void NotifyFirstTouchBall()
		{
			ballHandler.OnFirstTouchBall(stateHandler.CurrentAction);
			if (ubExecutor != null)
			{
				ubExecutor.OnFirstTouchBall(stateHandler.CurrentAction);
			}

			// Per-frame rotation smoothing is off while the ball is held and is turned back on by
			// NotifyLastTouchBall.
			transformHandler.doFrameRotationLerp = false;
		}

		/** 最后一次接球 */
		internal void NotifyLastTouchBall()
		{
			ballHandler.OnLastTouchBall(stateHandler.CurrentAction);
			if (ubExecutor != null)
			{
				ubExecutor.OnLastTouchBall(stateHandler.CurrentAction);
			}

			transformHandler.doFrameRotationLerp = true;
		}

		internal bool GetNextCatchBallAction(out Action action)
		{
			//GetNextCatchBallAction happens when player is on MatchEventType.NormalPlayOn
			return stateHandler.TryPeekNextCatchBallAction(out action);
		}

		#endregion

		#region //供 GameHub或其他Controller 调用

		public int GetID()
		{
			return id;
		}

		/** 匹配事件到来 */
		public void HandleMatchEvent(MatchKeyFrame meFrame, MatchEventType previousMatchEventType)
		{
			// The ball handler sees every match event, together with the event type that preceded
			// it.
			ballHandler.OnMatchEvent(meFrame.MatchEvent, previousMatchEventType);

			Action currentAction;
			//当NormalPlayOn的时候Reset动作
			if(meFrame.MatchEvent == MatchEventType.NormalPlayOn 
					&& stateHandler.TryPeekActionAtTime(meFrame.Time, out currentAction))
			{
				// A throwaway key frame wraps the previous event type only so IsDeadBallEvent can
				// be reused; a goalkeeper resuming from a dead ball is reported to the team
				// manager.
				if (isGoalKeeper && new MatchKeyFrame { MatchEvent = previousMatchEventType }.IsDeadBallEvent())
				{
					TeamStateManager.GetInstance().GoalKeeperOnKickOff(id, currentAction);
				}

				// Any dead-ball takeover ends here, so the next updates drive the freshly reset
				// handlers.
				StopTakeOverByOthers();

				stateHandler.DoReset();
				// The transform snaps to the start frame of the action found at the event's time.
				transformHandler.DoReset(currentAction.actionStartFrame);
				ballHandler.DoReset(currentAction, previousMatchEventType);
			}

			// Runs for every event, after any reset above.
			transformHandler.OnMatchEvent(meFrame);
		}

		/* ----ai---- */

		/** 判断BallHandler是否设定为在normalplayon开始之后开始处理动作 */
		public bool IsBallHandlerOnNormalPlayOn()
		{
			Action nextAction;
			// Each peek method falls back to false, Vector3.zero or default(Action) when the state
			// handler has no next action, so a zero result can also mean there is no action.
			if (stateHandler.TryForcePeek(out nextAction))
				return nextAction.isStartOnNormalPlayOn && nextAction.isWithBallAction;
			return false;
		}

		/** 获得当前帧应当Set的位置 */
		public Vector3 PeekResetPositionOnNormalPlayOn()
		{
			Action nextAction;
			if(stateHandler.TryForcePeek(out nextAction))
				return nextAction.actionStartFrame.GetPosition();
			return Vector3.zero;
		}
		/** 获得当前帧应当Set的球的位置 */
		public Vector3 PeekBallResetPositionOnNormalPlayOn()
		{
			Action nextAction;
			if(stateHandler.TryForcePeek(out nextAction))
				return nextAction.GetFirstBallPosition();
			return Vector3.zero;
		}

		/** 获取真正的下个动作 */
		public Action PeekNextAction()
		{
			Action nextAction;
			if(stateHandler.TryForcePeek(out nextAction))
				return nextAction;
			return default(Action);
		}

		#endregion
		
		#region

		/** 被延后的动作开始 */
		public void DeadBallTimeInterrupt()
		{
			// Only sets the flag; UpdateFunction then skips the handlers until
			// StopTakeOverByOthers, a NormalPlayOn reset or StartPlayback clears it.
			takeOverBy = TakeOverBy.DeadBallTime;
		}

		public void StartPlayback(Action currentAction, float normalizedTime, List<Action> actionQueue, List<Frame> frameQueue)
		{
			// Any takeover is cleared first, so UpdateFunction drives the playback.
			StopTakeOverByOthers();

			stateHandler.StartPlayback(currentAction, normalizedTime, actionQueue);
			transformHandler.StartPlayback(frameQueue);
			if (ubExecutor != null)
			{
				ubExecutor.ResetAllHandler();
			}
		}

		public void StopPlayback()
		{
			// Upper-body handlers are left alone here; StartPlayback already reset them.
			stateHandler.StopPlayback();
			transformHandler.StopPlayback();
		}

		public void StopTakeOverByOthers()
		{
			takeOverBy = TakeOverBy.None;
		}

		#endregion
	}
}
