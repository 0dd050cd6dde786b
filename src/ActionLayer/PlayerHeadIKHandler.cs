/*
 * Plays head look-at actions one at a time from a queue. AddIKAction binds each action to the
 * player and its Bip001 Head bone, and makes it current at once when nothing is running.
 * LateUpdate advances the current action on the TimeLine clock. When that action reports it is
 * done, the next queued one starts from the previous weight, or the handler stops.
 * OnAnimatorIKFunction applies the current action's weights and target to the Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ActionLayer
{
	public class PlayerHeadIKHandler : PlayerUpperBodyBaseHandler, IBehaviorScheduler
	{
		#region
		private Queue<HeadIKAction> queue;
		private HeadIKAction ik;

		private Transform head;

		#endregion

		#region
		internal PlayerHeadIKHandler(int _id, Transform _tran, Animator _anim) : base(_id, _tran, _anim)
		{
			queue = new Queue<HeadIKAction>();

			head = transform.Find("Bip001 Head");
		}

		public void UpdateFunction()
		{

		}

		public void LateUpdateFunction()
		{
			if (workStatus == WorkStatus.OnGoing)
			{
				ApplyHeadIK();
			}
		}

		public void FixedUpdateFunction()
		{

		}

		/*---外部---*/
		public void OnAnimatorIKFunction()
		{
			if(ik.isRunning)
			{
				anim.SetLookAtWeight(ik.weight, ik.bodyWeight, ik.headWeight, ik.eyesWeight, ik.clampWeight);
				anim.SetLookAtPosition(ik.TargetPosition);
			}
		}
		
		private void ApplyHeadIK()
		{
			if(!UpdateCurrentIK())
			{
				if (queue.Count > 0)
				{
					// Carrying the finished action's weight over lets the next action start from
					// it instead of jumping.
					float weight = ik.weight;
					ik = queue.Dequeue();
					ik.Start(weight);
					// The new action is advanced at once, so this frame still has an updated
					// look-at.
					UpdateCurrentIK();
				}
				else
				{
					workStatus = WorkStatus.Stop;
				}
			}
		}

		private bool UpdateCurrentIK()
		{
			return ik.Update(TimeLine.GetInstance().TLTime(), TimeLine.GetInstance().TLDeltaTime());
		}
		#endregion

		#region //供内部调用
		/*---内部---*/
		internal void OnMatchEvent(MatchKeyFrame meFrame)
		{
			if(meFrame.MatchEvent == MatchEventType.NormalPlayOn 
					|| meFrame.MatchEvent == MatchEventType.NontimedKickOff)
			{
				Reset();
			}
		}

		#endregion
		#region //供外部调用
		/*---外部---*/
		public bool HasCurrentIKAction()
		{
			return workStatus == WorkStatus.OnGoing;
		}

		public HeadIKAction GetCurrentIKAction()
		{
			if(workStatus == WorkStatus.OnGoing)
			{
				return ik;
			}
			return default(HeadIKAction);
		}

		public void AddIKAction(HeadIKAction ikAction)
		{
			ikAction.Init(id, transform, head);

			queue.Enqueue(ikAction);

			// Only an idle handler makes the new action current; otherwise it waits in the queue.
			if (workStatus != WorkStatus.OnGoing)
			{
				ik = queue.Dequeue();
				workStatus = WorkStatus.OnGoing;
			}
		}
		#endregion

		#region //供外部调用

		/// <summary>
		/// The current ik is left in place; OnAnimatorIKFunction goes by its isRunning flag, not by
		/// workStatus.
		/// </summary>
		internal void Reset()
		{
			workStatus = WorkStatus.Stop;
			queue.Clear();
		}

		public void Clear()
		{
			anim = null;
			queue.Clear();
			queue = null;
		}
		#endregion
	}
}
