/*
 * Drives the ball in dead-ball-time scenes by playing animated actions on this object. While an
 * action runs, LateUpdate copies the animated bone_ball pose onto the ball transform.
 */
using ActionLayer;
using UnityEngine;

public class DeadBallTimeBallCtrl:DeadBallTimeObjectCtrl {
	public Transform ball;
	public Transform bone_ball;

	/// <summary>
	/// LateUpdate runs after the animator has posed bone_ball this frame. The null check covers
	/// only ball; bone_ball must already be set.
	/// </summary>
	private void LateUpdate() {
		if (isExecuting && ball != null) {
			ball.position = bone_ball.position;
			ball.rotation = bone_ball.rotation;
		}
    }

    public override void StartNewAction (DeadBallTimeAction action) {
        // Only actions[0] picks the case. The idle and virtual-origin states just place the ball
        // and leave the animation and isExecuting untouched.
        if (action.actions[0].Equals(DeadBallTimeAction.IDLE_STATE)) {
            ball.position = new Vector3(ball.position.x, Constants.BallRadius, ball.position.z);
        } else if (action.actions[0].Equals(DeadBallTimeAction.VIRTUAL_STATE_ORIGIN)) {
            ball.position = action.startPosition;
        } else {
            if (!gameObject.activeSelf) gameObject.SetActive(true);

            this.action = action;
            this.transform.position = this.startPosition = action.startPosition;
            this.transform.rotation = this.startRotation = Quaternion.Euler(action.startRotation);

            anim.Play(action.actions[0]);
            anim.Update(0);

            isExecuting = true;
            idx = 0;
        }
    }
}
