/*
 * Steers a base-layer blend-tree parameter so the player turns toward a focus: another player, the
 * ball or a goal position chosen from the starting action's focus code. Two slots hold parameter
 * runs: curState is the live one, and nextState takes a different parameter while curState fades
 * out during layer 0's transition. Each update recomputes the target of every active slot as the
 * signed angle to the focus, clamped to ±90, and eases the animator float toward it. CheckStatus
 * then promotes, stops or idles the slots and sets workStatus. Match events that start play drop
 * both slots.
 */
using UnityEngine;

namespace ActionLayer
{
	public class PlayerBaseLayerBlendTreeHandler : PlayerUpperBodyBaseHandler, IBehaviorScheduler 
	{
		/// <summary>
		/// One run of a blend parameter; every write goes both to the parameter and to its
		/// DuplicateStateSuffix twin, so the two stay equal.
		/// </summary>
		public class RuntimeBlendTreeState
		{
			public enum Status
			{
				Idle,
				OnGoing,
				OnStopping
			}

			public string paramName;
			public float targetParamValue;

			public Status status{get;private set;}

			public bool IsIdle
			{
				get
				{
					return status == Status.Idle;
				}
			}

			private Animator anim;


			public RuntimeBlendTreeState(Animator _anim)
			{
				anim = _anim;
				status = Status.Idle;
			}

			private void CopyState(RuntimeBlendTreeState _state)
			{
				paramName = _state.paramName;
				status = _state.status;
				targetParamValue = _state.targetParamValue;
			}

			/// <summary>
			/// Zeroes the parameter this slot held before taking over the other slot's name, status
			/// and target, so the old parameter does not stay deflected.
			/// </summary>
			public void ReplaceWith(RuntimeBlendTreeState _state)
			{
				SetParamValue(0);
				CopyState(_state);
			}

			public void Activate(string _paramName)
			{
				paramName = _paramName;
				status = Status.OnGoing;
			}

			/// <summary>
			/// Keeps paramName, so the fade toward 0 can still be written each update.
			/// </summary>
			public void Deactivate()
			{
				status = Status.OnStopping;
				targetParamValue = 0;
			}

			public void Reset()
			{
				paramName = null;
				status = Status.Idle;
				targetParamValue = 0;
			}

			/// <summary>
			/// Zeroes the parameter before forgetting its name; Reset alone leaves the animator
			/// value where it was.
			/// </summary>
			public void Stop()
			{
				SetParamValue(0);
				Reset();
			}

			public void SetParamValue(float value)
			{
				// With no name the writes are skipped.
				if (paramName != null)
				{
					anim.SetFloat(paramName, value);
					anim.SetFloat(paramName + Constants.DuplicateStateSuffix, value);
				}
			}
		}

		public enum FocusType
		{
			Player,
			Ball,
			StaticPosition
		}


		/// <summary>
		/// Per-second easing rates for Mathf.Lerp; fading out is twice as fast as rising.
		/// </summary>
		private static readonly float INCREASE_SMOOTHER = 10f;
		private static readonly float DECREASE_SMOOTHER = 20f;
		#region

		private GameHub hub;
		private BallActionExecutor ballExe;

		/// <summary>
		/// The focus fields are shared by both slots and follow the latest started action; a fading
		/// slot ignores them because stopping slots skip target updates.
		/// </summary>
		private FocusType focusType;
		private Transform targetTransform;
		private Vector3 targetPosition;

		private RuntimeBlendTreeState curState;
		private RuntimeBlendTreeState nextState;
		#endregion

		internal PlayerBaseLayerBlendTreeHandler(int _id, Transform _tran, Animator _anim) : base(_id, _tran, _anim)
		{
			hub = GameHub.GetInstance();
			ballExe = BallActionExecutor.GetInstance();

			curState = new RuntimeBlendTreeState(anim);
			nextState = new RuntimeBlendTreeState(anim);
		}

		public void UpdateFunction()
		{
			if (!curState.IsIdle)
			{
				UpdateTargetParamValue(curState);
				SetParamValue(curState);
			}
			if (!nextState.IsIdle)
			{
				UpdateTargetParamValue(nextState);
				SetParamValue(nextState);
			}

			CheckStatus();
		}

		public void LateUpdateFunction()
		{

		}

		public void FixedUpdateFunction()
		{

		}

		#region //供内部调用
		internal void OnMatchEvent(MatchKeyFrame meFrame)
		{
			if(meFrame.MatchEvent == MatchEventType.NormalPlayOn 
					|| meFrame.MatchEvent == MatchEventType.NontimedKickOff)
			{
				Reset();
			}
		}

		internal bool OnNewActionStart(Action action)
		{
			workStatus = WorkStatus.Suspend;

			// Focus codes: 0 means none, 1 to 100 are a player index plus one, 101 is the ball,
			// and 102 and 103 pick a goal gate. For example, code 5 targets the player at index 4.
			// Any other code, or an action without a blend tree, fails.
			if (action.focusType != 0 && ActionHashMap.GetInstance().IsBlendTree(action.nameHash))
			{
				if (action.focusType > 0 && action.focusType <= 100)
				{
					focusType = FocusType.Player;
					targetTransform = hub.GetPlayerTransform(action.focusType - 1);
				}
				else if (action.focusType == 101)
				{
					focusType = FocusType.Ball;
				}
				else
				{
					focusType = FocusType.StaticPosition;
					switch(action.focusType)
					{
					case 102:
						targetPosition = TeamStateManager.GetInstance().GetOppositeGoalGate(Constants.PlayersOnCourtOneTeam);
						break;
					case 103:
						targetPosition = TeamStateManager.GetInstance().GetOppositeGoalGate(0);
						break;
					default:
						OnNewActionStartFailed();
						return false;
					}
				}

				OnNewActionStartSucceed(action);
				return true;
			}
			else
			{
				OnNewActionStartFailed();
				return false;
			}
		}

		private void OnNewActionStartFailed()
		{
			// Without a new blend, a running current slot starts fading, one that is already
			// fading is cut off, and when both slots are busy both are stopped.
			if (!curState.IsIdle)
			{
				if (nextState.IsIdle)
				{
					if (curState.status == RuntimeBlendTreeState.Status.OnStopping)
					{
						curState.Stop();
					}
					else
					{
						curState.Deactivate();
					}
				}
				else
				{
					Debug.LogWarning(string.Format("[{0}]Neither curState nor nextState is idle!", GameHub.GetPlayerNameById(id)));
					curState.Stop();
					nextState.Stop();
				}
			}
		}

		private void OnNewActionStartSucceed(Action action)
		{
			// The animator shows the new state only from its next update, so the stop checks wait
			// one update for a started blend too.
			workStatus = WorkStatus.Suspend;

			string paramName = ActionHashMap.GetInstance().GetBlendTreeParameterName(action.nameHash);

			if (curState.IsIdle)
			{
				curState.Activate(paramName);
			}
			else if (nextState.IsIdle)
			{
				// The same parameter reactivates the current slot and cancels any fade; a
				// different one fades the current slot while nextState starts the new parameter.
				if (curState.paramName.Equals(paramName))
				{
					curState.Activate(paramName);
				}
				else
				{
					curState.Deactivate();
					nextState.Activate(paramName);
				}
			}
			else
			{
				Debug.LogWarning(string.Format("[{0}]Neither curState nor nextState is idle!", GameHub.GetPlayerNameById(id)));
				// Both slots' parameters are zeroed before the current slot takes the new one.
				curState.Stop();
				curState.Activate(paramName);
				nextState.Stop();
			}
		}

		private void UpdateTargetParamValue(RuntimeBlendTreeState state)
		{
			if(state.status == RuntimeBlendTreeState.Status.OnStopping)
				return;
			
			switch (focusType)
			{
			case FocusType.Player:
				targetPosition = targetTransform.position;
				break;
			case FocusType.Ball:
				targetPosition = ballExe.GetBallPosition();
				break;
			default:
				break;
			}

			// Signed angle between the facing and the direction to the target, clamped to ±90.
			state.targetParamValue = Mathf.Clamp(ActionUtils.CalculateRotationAngle(transform.forward, targetPosition - transform.position), -90.0f, 90.0f);		
		}

		private void SetParamValue(RuntimeBlendTreeState state)
		{
			// Reads back the live animator float, so easing continues from whatever value is
			// actually set.
			float value = anim.GetFloat(state.paramName);

			if(state.status == RuntimeBlendTreeState.Status.OnGoing)
			{
				// At deltaTime 0.02 the step is 0.2 of the gap, so easing from 0 toward 50 gives
				// 10. Mathf.Lerp clamps its factor, so a frame longer than 0.1 s reaches the
				// target at once.
				value = Mathf.Lerp(value, state.targetParamValue, Time.deltaTime * INCREASE_SMOOTHER);
			}
			else
			{
				// At deltaTime 0.02, fading closes 0.4 of the gap, so 10 becomes 6; below 0.1 in
				// magnitude the slot is stopped, which writes 0 and idles it.
				value = Mathf.Lerp(value, state.targetParamValue, Time.deltaTime * DECREASE_SMOOTHER);
				if(Mathf.Abs(value) < 0.1f)
				{
					state.Stop();
				}
			}

			// A slot that was just stopped above is not written again.
			if (state.status != RuntimeBlendTreeState.Status.Idle)
			{
				state.SetParamValue(value);
			}
		}

		private void CheckStatus()
		{
			// A current slot that faded out before layer 0's transition ended hands over to the
			// next slot at once.
			if (curState.IsIdle && !nextState.IsIdle)
			{
				curState.ReplaceWith(nextState);
				nextState.Reset();
			}
			if(curState.IsIdle)
			{
				workStatus = WorkStatus.Stop;
			}
			else
			{
				// Uses up the one-update wait that was set when the action started.
				if(workStatus == WorkStatus.Suspend)
				{
					workStatus = WorkStatus.OnGoing;
					return;
				}

				if (nextState.IsIdle)
				{
					// A lone fading slot ends once layer 0 is out of transition; a running one
					// ends when the current layer 0 state reaches normalized time 1.
					if (curState.status == RuntimeBlendTreeState.Status.OnStopping && !anim.IsInTransition(0))
					{
						curState.Stop();
						workStatus = WorkStatus.Stop;
						return;
					}

					if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
					{
						curState.Stop();
						workStatus = WorkStatus.Stop;
						return;
					}
				}
				else
				{
					// The next slot replaces the current one only after layer 0's transition has
					// finished.
					if (!anim.IsInTransition(0))
					{
						curState.ReplaceWith(nextState);
						nextState.Reset();
					}
				}
			}
		}

		internal void Reset()
		{
			// Stop rather than Reset, so both slots' animator parameters are zeroed.
			nextState.Stop();
			curState.Stop();
			workStatus = WorkStatus.Stop;
		}

		internal void Clear()
		{
			// After Clear the handler holds no Animator or slots and must not be updated again.
			anim = null;
			transform = null;

			curState = null;
			nextState = null;
		}
		#endregion
	}
}
