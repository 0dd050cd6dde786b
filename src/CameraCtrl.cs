/*
 * Moves a camera whose parent transform serves as the rig, and chooses its behaviour each frame
 * from modes checked in a fixed order. When not taken over, Update gives priority to shake, then
 * follow, then defollow. Otherwise it plays queued CameraMoveAction items one after another: each
 * one snaps the rig to its origin and eases it toward its destination and look target with
 * SmoothDamp. Scripts drive all of this through the WrapAttribute methods, which enqueue moves and
 * read or overwrite the timing, flag and target fields that Update uses. StartPlayback picks an
 * initial camera setup from the match event type through CameraCtrlUtilsLuaBridge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ActionLayer;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;

public class CameraCtrl : MonoBehaviour
{
	/// <summary>
	/// Serves as the target of the orbit axis in Update and as the start of follow and defollow
	/// interpolation.
	/// </summary>
	private Vector3 originLookAtPos;
	private Vector3 destLookAtPos;

	private Vector3 originPos;
	private Vector3 destPos;
	private Queue<CameraMoveAction> cameraMoveActionQueue = new Queue<CameraMoveAction>();
	public Transform cameraContainerTransform;


	private Vector3 lookAt;
	/// <summary>
	/// startTime and moveDuration are shared: queued moves use them to decide when the next action
	/// is due, and follow and defollow use them as their progress clock.
	/// </summary>
	private float startTime;
	private float moveDuration;
	private float rotationSpeed;

	/// <summary>
	/// When true, the next queued action is taken on the coming frame regardless of elapsed time;
	/// Update clears it.
	/// </summary>
	private bool forceSwitchCamera;
	private bool inPositionMove;
	private bool inLookAtMove;
	private bool isCameraFollowPlayer;
	private bool isCameraDefollowPlayer;
	private bool isCelebrateDefollow;
	private bool isTakenOver;
	private bool isShake;

	//SmoothDamp
	private Vector3 positionVelocity = Vector3.zero;
	private Vector3 lookAtVelocity = Vector3.zero;

	//Shake
	private Vector3 shakeOriginPosition;
	private Quaternion shakeOriginRotation;
	private float shakeDecrease;
	private float shakeIntensity;

    private CapsUnityLuaBehav CameraCtrlCore;

    /// <summary>
    /// Found lazily with FindObjectOfType; if no CameraCtrl exists, the call returns null and the
    /// search is repeated on the next call.
    /// </summary>
    static volatile CameraCtrl instance = null;

    public static CameraCtrl GetInstance()
    {
        if (instance == null)
        {
            instance = (CameraCtrl)FindObjectOfType(typeof(CameraCtrl));
        }
        return instance;
    }
    // Use this for initialization
    void Start()
	{ 
        CameraCtrlCore = GetComponent<CapsUnityLuaBehav>();
	}

	/*****For camera shake*****/
	public void ShakeCamera()
	{
		// Each call offsets the rig by a random point within a sphere of radius shakeIntensity,
		// jitters each quaternion component by up to 0.2 times that value, and then lowers the
		// intensity; with StartShakeCamera's 0.3 and 0.005 that lasts about 60 frames. After that
		// the rig stays at its last shaken pose while isShake keeps Update returning early.
		if (shakeIntensity > 0)
		{
			transform.parent.position = shakeOriginPosition + Random.insideUnitSphere * shakeIntensity;
			transform.parent.rotation = new Quaternion(
				shakeOriginRotation.x + Random.Range(-shakeIntensity, shakeIntensity) * 0.2f,
				shakeOriginRotation.y + Random.Range(-shakeIntensity, shakeIntensity) * 0.2f,
				shakeOriginRotation.z + Random.Range(-shakeIntensity, shakeIntensity) * 0.2f,
				shakeOriginRotation.w + Random.Range(-shakeIntensity, shakeIntensity) * 0.2f);
			shakeIntensity -= shakeDecrease;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// While taken over, Update does nothing, so the state reset by SetIsTakenOver stays frozen
		// until it is released.
		if (!isTakenOver)
		{
			/* For camera shake */
			if (isShake)
			{
				ShakeCamera();
				return;
			}
			if (isCameraFollowPlayer)
			{
				DoCameraFollowPlayer();
				return;
			}
			if (isCameraDefollowPlayer)
			{
				DoCameraDefollowPlayer();
				return;
			}

			// Dequeue action if necessary.
			if (cameraMoveActionQueue.Count != 0)
			{
				// For example, startTime 10 and moveDuration 2 give 1.25 at time 12.5, so the next
				// action is taken; both start at 0, so any positive time gives infinity and the
				// first queued action starts at once.
				if (forceSwitchCamera || (Time.unscaledTime - startTime) / moveDuration > 1.0F)
				{
					forceSwitchCamera = false;
					DequeueCameraMoveAction(cameraMoveActionQueue);
				}
			}

			// Execute playback action.
			if (inPositionMove)
			{
				LerpCameraPosition();
			}
			if (inLookAtMove)
			{
				LerpLookAtPosition();
			}

			// Orbits the camera around the rig's position, about the axis toward originLookAtPos,
			// at rotationSpeed degrees per second; unlike the moves it uses scaled Time.deltaTime,
			// and it runs every frame, even with an empty queue.
			transform.RotateAround(transform.parent.position, originLookAtPos - transform.parent.position, rotationSpeed * Time.deltaTime); /*Camera movement*/
		}
	}

	private void LerpCameraPosition()
	{
		// The smooth time is the action's duration and the maximum speed is unbounded; unscaled
		// delta time keeps moves going when the time scale changes.
		transform.parent.position = Vector3.SmoothDamp(transform.parent.position, destPos, ref positionVelocity, moveDuration, float.MaxValue, Time.unscaledDeltaTime);
		// Keeps the rig facing the current target while the look target is not being animated.
		if (!inLookAtMove)
		{
			transform.parent.LookAt(lookAt);
		}
	}

	private void LerpLookAtPosition()
	{
		// The smooth time is sqrt(moveDuration), so 4 s becomes 2 s; the look target therefore
		// settles sooner than the position for durations above 1 s and later below it, and its
		// speed is capped at 50 units per second.
		lookAt = Vector3.SmoothDamp(lookAt, destLookAtPos, ref lookAtVelocity, Mathf.Sqrt(moveDuration), 50f, Time.unscaledDeltaTime);
		transform.parent.LookAt(lookAt);
	}

    [WrapAttribute]
    public void EnqueueCameraMoveAction(Vector3 originPos, Vector3 destPos, Vector3 originLookAtPos, Vector3 destLookAtPos, float time, float rotationSpeed,
        float fov)
    {
		// The FOV is only applied when the action is dequeued, not here.
		CameraMoveAction newMoveAction = new CameraMoveAction(originPos, destPos, originLookAtPos, destLookAtPos, time, rotationSpeed, fov);
		cameraMoveActionQueue.Enqueue(newMoveAction);
	}

    [WrapAttribute]
    public void ClearCameraMoveAction()
    {
        cameraMoveActionQueue.Clear();
    }

    [WrapAttribute]
    public int GetCameraMoveActionCount()
    {
        return cameraMoveActionQueue.Count;
    }

    private void DequeueCameraMoveAction(Queue<CameraMoveAction> cameraMoveActionQueue)
	{
		CameraMoveAction nextAction = cameraMoveActionQueue.Dequeue();
        // The rig snaps to the action's start rather than blending from where it was.
        transform.parent.position = nextAction.originPos;
        // The camera back in line with its rig; RotateAround rolls it each frame after this.
        transform.localRotation = Quaternion.identity;
        lookAt = nextAction.originLookAtPos;

		// Restarting the clock here makes the dequeue test in Update wait for this action's
		// duration.
		startTime = Time.unscaledTime;
        moveDuration = nextAction.time;

        originPos = nextAction.originPos;
        destPos = nextAction.destPos;

        originLookAtPos = nextAction.originLookAtPos;
        destLookAtPos = nextAction.destLookAtPos;

        rotationSpeed = nextAction.rotationSpeed;
        GetComponent<Camera>().fieldOfView = nextAction.fov;

		inPositionMove = true;
		inLookAtMove = true;

		// The SmoothDamp velocities are cleared so the new move does not inherit the previous
		// move's momentum.
		positionVelocity = Vector3.zero;
		lookAtVelocity = Vector3.zero;
	}

	private void DoCameraFollowPlayer()
	{
		// Squared progress eases in: halfway through the time, the rig has covered a quarter of
		// the distance. Past 1, the rig is held at the destination every frame while the flag
		// stays set, and a negative progress leaves it untouched.
		float progress = (Time.unscaledTime - startTime) / moveDuration;
		if (progress >= 0.0f && progress <= 1.0f)
		{
			transform.parent.position = Vector3.Lerp(originPos, destPos, progress * progress);

			lookAt = Vector3.Lerp(originLookAtPos, destLookAtPos, progress * progress);
			transform.parent.LookAt(lookAt);
		}
		else if (progress >= 1.0f)
		{
			transform.parent.position = destPos;
			lookAt = destLookAtPos;
			transform.parent.LookAt(lookAt);
		}
	}

	private void DoCameraDefollowPlayer()
	{
		float progress = (Time.unscaledTime - startTime) / moveDuration;
		if (progress >= 0.0f && progress <= 1.0f)
		{
			transform.parent.position = Vector3.Lerp(originPos, destPos, progress);

			// Vector3.Lerp clamps t to 1, so in celebrate mode the look target reaches
			// destLookAtPos at half the duration and stays there while the position keeps moving.
			lookAt = Vector3.Lerp(originLookAtPos, destLookAtPos, isCelebrateDefollow ? progress * 2 : progress);
			transform.parent.LookAt(lookAt);
		}
		// The flag clears itself at the end so Update falls through to the move queue; this last
		// frame does not snap the rig to destPos.
		if (progress >= 1)
		{
			isCameraDefollowPlayer = false;
		}
	}

    [WrapAttribute]
    bool GetForceSwitchCamera()
    {
        return forceSwitchCamera;
    }

    [WrapAttribute]
    public void SetForceSwitchCamera(bool forceSwitchCamera)
	{
		this.forceSwitchCamera = forceSwitchCamera;
	}

	/*******Getter and Setter*******/
    [WrapAttribute]
    public float GetStartTime()
	{
		return startTime;
	}
    [WrapAttribute]
    public void SetStartTime(float startTime)
	{
		this.startTime = startTime;
	}

    [WrapAttribute]
    public float GetMoveDuration()
	{
		return moveDuration;
	}
    [WrapAttribute]
    public void SetMoveDuration(float moveDuration)
	{
		this.moveDuration = moveDuration;
	}

    [WrapAttribute]
    public float GetRotationSpeed()
	{
		return rotationSpeed;
	}
    [WrapAttribute]
    public void SetRotationSpeed(float rotationSpeed)
	{
		this.rotationSpeed = rotationSpeed;
	}

    [WrapAttribute]
    public bool GetInPositionMove()
	{
		return inPositionMove;
	}
    [WrapAttribute]
    public void SetInPositionMove(bool inPositionMove)
	{
		this.inPositionMove = inPositionMove;
	}

    [WrapAttribute]
    public bool GetInLookAtMove()
	{
		return inLookAtMove;
	}
    [WrapAttribute]
    public void SetInLookAtMove(bool inLookAtMove)
	{
		this.inLookAtMove = inLookAtMove;
	}

    [WrapAttribute]
    public bool GetIsCameraFollowPlayer()
	{
		return isCameraFollowPlayer;
	}
    [WrapAttribute]
    public void SetIsCameraFollowPlayer(bool isCameraFollowPlayer)
	{
		this.isCameraFollowPlayer = isCameraFollowPlayer;
	}

    [WrapAttribute]
    public bool GetIsCameraDefollowPlayer()
	{
		return isCameraDefollowPlayer;
	}
    [WrapAttribute]
    public void SetIsCameraDefollowPlayer(bool isCameraDefollowPlayer)
	{
		this.isCameraDefollowPlayer = isCameraDefollowPlayer;
	}

    [WrapAttribute]
    public bool GetIsCelebrateDefollow()
	{
		return isCelebrateDefollow;
	}
    [WrapAttribute]
    public void SetIsCelebrateDefollow(bool isCelebrateDefollow)
	{
		this.isCelebrateDefollow = isCelebrateDefollow;
	}

    [WrapAttribute]
    public bool GetIsTakenOver()
	{
		return isTakenOver;
	}
    [WrapAttribute]
    public void SetIsTakenOver(bool isTakenOver)
	{
		this.isTakenOver = isTakenOver;
		// Taking over stops every animation, zeroes the orbit speed, levels the container and
		// empties the queue. forceSwitchCamera stays true through the takeover, so after release
		// the first newly queued action starts on the next frame without waiting on the old
		// duration.
		if (isTakenOver)
		{
			// reset all the variables
			inPositionMove = false;
			inLookAtMove = false;
			isCameraFollowPlayer = false;
			isCameraDefollowPlayer = false;
			startTime = Time.unscaledTime;
			positionVelocity = Vector3.zero;
			lookAtVelocity = Vector3.zero;
			rotationSpeed = 0.0f;
			cameraContainerTransform.rotation = Quaternion.identity;
			// clear playback queue
			cameraMoveActionQueue.Clear();
			// force to use the next action right now.
			forceSwitchCamera = true;
		}
	}

    [WrapAttribute]
    public Vector3 GetLookAt()
	{
		return lookAt;
	}
    [WrapAttribute]
    public void SetLookAt(Vector3 lookAt)
	{
		this.lookAt = lookAt;
	}
    [WrapAttribute]
    public Vector3 GetDestPos()
	{
		return destPos;
	}
    [WrapAttribute]
    public void SetDestPos(Vector3 destPos)
	{
		this.destPos = destPos;
	}
    [WrapAttribute]
    public Vector3 GetOriginLookAtPos()
	{
		return originLookAtPos;
	}
    [WrapAttribute]
    public void SetOriginLookAtPos(Vector3 originLookAtPos)
	{
		this.originLookAtPos = originLookAtPos;
	}
    [WrapAttribute]
    public Vector3 GetDestLookAtPos()
	{
		return destLookAtPos;
	}
    [WrapAttribute]
    public void SetDestLookAtPos(Vector3 destLookAtPos)
	{
		this.destLookAtPos = destLookAtPos;
	}
    [WrapAttribute]
    public Vector3 GetOriginPos()
	{
		return originPos;
	}
    [WrapAttribute]
    public void SetOriginPos(Vector3 originPos)
	{
		this.originPos = originPos;
	}
    [WrapAttribute]
    public Vector3 GetPositionVelocity()
	{
		return positionVelocity;
	}
    [WrapAttribute]
    public void SetPositionVelocity(Vector3 positionVelocity)
	{
		this.positionVelocity = positionVelocity;
	}
    [WrapAttribute]
    public Vector3 GetLookAtVelocity()
	{
		return lookAtVelocity;
	}
    [WrapAttribute]
    public void SetLookAtVelocity(Vector3 lookAtVelocity)
	{
		this.lookAtVelocity = lookAtVelocity;
	}

    [WrapAttribute]
    public Vector3 GetCameraContainerPosition()
	{
		return cameraContainerTransform.position;
	}

    [WrapAttribute]
    public void SetCameraContainerPosition(Vector3 pos)
    {
        cameraContainerTransform.position = pos;
    }

    [WrapAttribute]
    public void SetCameraContainerLookAt(Vector3 pos)
	{
		cameraContainerTransform.LookAt(pos);
	}

    [WrapAttribute]
    public void SetCameraRotation(Quaternion quaternion)
	{
		gameObject.transform.rotation = quaternion;
	}

    [WrapAttribute]
    public float GetCameraAspect()
    {
        return GetComponent<Camera>().aspect;
    }

    [WrapAttribute]
    public float GetCameraFov()
	{
		return GetComponent<Camera>().fieldOfView;
	}
	
    [WrapAttribute]
    public void SetCameraFov(float fov)
	{
		GetComponent<Camera>().fieldOfView = fov;
	}

    [WrapAttribute]
    public Vector2 WorldToViewportPoint(Vector3 worldPosition)
	{
		// Projects with Camera.main, which need not be this camera; the conversion to Vector2
		// drops the depth component.
		return Camera.main.WorldToViewportPoint(worldPosition);
	}

    [WrapAttribute]
    public void StartShakeCamera()
	{
        // The rig's current pose becomes the centre that the shake jitters around.
        shakeOriginPosition = transform.parent.position;
		shakeOriginRotation = transform.parent.rotation;
		shakeIntensity = 0.3f;
		shakeDecrease = 0.005f;
		isShake = true;
	}

    [WrapAttribute]
    public void EndShakeCamera()
	{
		isShake = false;
	}

	public void StartPlayback(Vector3 initialBallPosition, int ballOwner, ActionLayer.MatchEventType startMatchEventType)
	{
		switch (startMatchEventType)
		{
			case ActionLayer.MatchEventType.PenaltyKick:
			case ActionLayer.MatchEventType.CenterDirectFreeKick:
			case ActionLayer.MatchEventType.WingDirectFreeKick:
			case ActionLayer.MatchEventType.IndirectFreeKick:
			case ActionLayer.MatchEventType.GoalKick:
			case ActionLayer.MatchEventType.CornerKick:
			case ActionLayer.MatchEventType.PenaltyShootOutKick:
				// For these set-piece events, nothing changes when the ball owner id is not valid.
				if (GameHub.IsValidId(ballOwner))
                {
                    CameraCtrlUtilsLuaBridge.SetPlayBackCameraByMatchEvent(startMatchEventType, ballOwner);
				}
				break;

			default:
				// Other events start with the look target on the ball and marked as animating, so
				// LerpLookAtPosition moves it from there.
				SetInLookAtMove(true);
				SetLookAt(initialBallPosition);
				CameraCtrlUtilsLuaBridge.SetNormalPlayBackBroadcast();
				break;
		}
	}
}
