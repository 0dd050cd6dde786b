/*
 * Drives the camera in dead-ball-time scenes. An animated rig moves dummy_camera and dummy_target,
 * and LateUpdate puts the container at the dummy and aims it at the target.
 */
using ActionLayer;
using UnityEngine;

public class DeadBallTimeCameraCtrl:DeadBallTimeObjectCtrl {
	public Transform cameraContainer;
	public Camera mainCamera;
	public Transform dummy_camera;
	public Transform dummy_target;

	private static readonly float DEFAULT_FOV = 32f;

    private void LateUpdate()
    {
		if (isExecuting && cameraContainer != null && mainCamera != null)
        {
			cameraContainer.position = dummy_camera.position;
			cameraContainer.LookAt(dummy_target.position);
        }
    }

	public override void StartNewAction(DeadBallTimeAction action)
	{
		if (!gameObject.activeSelf) gameObject.SetActive(true);

		this.action = action;
		this.transform.position = this.startPosition = action.startPosition;
		this.transform.rotation = this.startRotation = Quaternion.Euler(action.startRotation);

		anim.Play(action.actions[0]);
		anim.Update(0);

		isExecuting = true;
		idx = 0;

		// Resets the field of view to 32 at each action start, but only when both camera
		// references are set.
		if (cameraContainer != null && mainCamera != null)
        {
			mainCamera.fieldOfView = DEFAULT_FOV;
		}
    }
}
