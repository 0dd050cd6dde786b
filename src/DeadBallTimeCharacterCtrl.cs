/*
 * Plays one character's part in a dead-ball scene: a chain of animator states started from a fixed
 * pose, with optional foot IK paths. On Awake it registers itself with DeadBallTimeManager under
 * its GameObject name, so the manager must already be findable then. StartNewAction places the
 * character and plays the first state; a frame later Update starts moving through the chain and
 * snaps back to the start pose before each next state. When the last state finishes, an action
 * flagged for it reports its scene number to the manager.
 */
using UnityEngine;
using System.Collections;
using ActionLayer;

public class DeadBallTimeCharacterCtrl : MonoBehaviour
{
	private Animator anim;

	private DeadBallTimeAction action;
	private bool isExecuting;
	private int idx;

	private int leftFootIKIndex;
	private int rightFootIKIndex;

	private Vector3 startPosition;
	private Quaternion startRotation;


	private void Awake()
	{
		anim = GetComponent<Animator>();
		DeadBallTimeManager.GetInstance().RegisterDeadBallTimeCharacter(name, this, anim);
		isExecuting = false;
	}

	private void Update()
	{
		if (isExecuting && idx < action.actions.Length)
		{
			AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);

			// Progress is checked only while the animator is actually in the expected state, so a
			// frame still showing the previous state does not count.
			if (info.IsName(action.actions[idx]))
			{
				if (idx + 1 < action.actions.Length)
				{
					// States before the last move on at 98% of their length, the last one must
					// reach 100%; each state is played from the start pose, so the transform is
					// reset first.
					if (info.normalizedTime >= 0.98f)
					{
						transform.position = startPosition;
						transform.rotation = startRotation;
						anim.Play(action.actions[++idx]);
					}
				}
				else if (info.normalizedTime >= 1f)
				{
					isExecuting = false;
					if (action.triggerEndNotice)
					{
						DeadBallTimeManager.GetInstance().OnDeadBallTimeActionsDone(action.sceneNO);
					}
				}
			}
		}
	}

	private void OnAnimatorIK()
	{
		if (isExecuting)
		{
			if (action.leftFootIK != null && leftFootIKIndex < action.leftFootIK.Length)
			{
				DoFootIK(AvatarIKGoal.LeftFoot, action.leftFootIK, ref leftFootIKIndex, anim.leftFeetBottomHeight);
			}

			if (action.rightFootIK != null && rightFootIKIndex < action.rightFootIK.Length)
			{
				DoFootIK(AvatarIKGoal.RightFoot, action.rightFootIK, ref rightFootIKIndex, anim.rightFeetBottomHeight);
			}
		}
	}

	private void DoFootIK(AvatarIKGoal ikGoal, FootIKSegment[] footIKs, ref int index, float bottomHeight)
	{
		AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);

		// A segment is followed from its start normalized time; its point is local to the start
		// pose, rotated and offset into world space, with the height forced to the animator's
		// foot-bottom height.
		if (info.normalizedTime.CmpF(footIKs[index].startNormalizedTime) >= 0)
		{
			Vector3 ikPosition = footIKs[index].Update(info.normalizedTime).ToVector3();
			ikPosition = startPosition + startRotation * ikPosition;
			ikPosition.y = bottomHeight;
			anim.SetIKPositionWeight(ikGoal, 1);
			anim.SetIKPosition(ikGoal, ikPosition);

			// Past the segment's end the next segment takes over on the following IK pass; this
			// pass still writes the finished segment's position.
			if (info.normalizedTime.CmpF(footIKs[index].endNormalizedTime) >= 0)
			{
				index++;
			}
		}


	}


	public void StartNewAction(DeadBallTimeAction action)
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}

		if (!this.enabled)
		{
			this.enabled = true;
		}

		this.action = action;

		anim.Play(action.actions[0]);
		// Applies the new state at once, before the transform is moved.
		anim.Update(0);

		transform.position = startPosition = action.startPosition;
		transform.rotation = startRotation = Quaternion.Euler(action.startRotation);


		StartCoroutine(StartAction());
	}

	IEnumerator StartAction()
	{
		// Execution and the indexes reset one frame after StartNewAction.
		yield return null;

		isExecuting = true;

		idx = 0;
		leftFootIKIndex = 0;
		rightFootIKIndex = 0;
	}

	public void StopAction()
	{
		isExecuting = false;
		// Disabling the component stops Update; StartNewAction enables it again.
		this.enabled = false;
	}


	public void DisableCharacter()
	{
		isExecuting = false;
		StartCoroutine(DelayDisableCharacter());
	}

	IEnumerator DelayDisableCharacter()
	{
		// Deactivation is put off by one frame.
		yield return null;

		gameObject.SetActive(false);
	}

}
