/*
 * Plays a prop's dead-ball action, a chain of animator states from a fixed pose, stepped through
 * in the same way as DeadBallTimeCharacterCtrl but without foot IK or self-registration. When the
 * last state ends, an action flagged for it reports its scene number to DeadBallTimeManager.
 */
using UnityEngine;
using System.Collections;
using ActionLayer;

public class DeadBallTimeObjectCtrl : MonoBehaviour
{	
	protected Animator anim;
	protected DeadBallTimeAction action;
	protected bool isExecuting;
	protected int idx;

	protected Vector3 startPosition;
	protected Quaternion startRotation;


	private void Awake()
	{
		anim = GetComponent<Animator>();
		isExecuting = false;
	}

	private void Update()
	{
		if (isExecuting && idx < action.actions.Length)
		{
			AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);

			if (info.IsName(action.actions[idx]))
			{
				if (idx + 1 < action.actions.Length)
				{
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

	/// <summary>
	/// Reactivates the object if StopAction hid it and starts the chain; stepping begins one frame
	/// later.
	/// </summary>
	public virtual void StartNewAction(DeadBallTimeAction action)
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}

		this.action = action;

		anim.Play(action.actions[0]);
		anim.Update(0);

		transform.position = startPosition = action.startPosition;
		transform.rotation = startRotation = Quaternion.Euler(action.startRotation);

		StartCoroutine(StartAction());
	}

	IEnumerator StartAction()
	{
		yield return null;

		isExecuting = true;

		idx = 0;
	}

	/// <summary>
	/// Stopping also hides the object one frame later, but only if it is still active.
	/// </summary>
	public void StopAction()
	{
		isExecuting = false;
		if (gameObject.activeSelf)
		{
			StartCoroutine(DelayStopAction());
		}
	}
	IEnumerator DelayStopAction()
	{
		yield return null;

		gameObject.SetActive(false);
	}
}
