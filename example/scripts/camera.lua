-- Camera, as the game's UI layer drives it through CameraCtrlWrap: when play starts a queued
-- move takes the camera behind the ball owner, it follows the ball while it is dribbled, queues a
-- move that tracks each pass, and the kick-off whistle shakes it for a moment. Every half second it
-- prints the rig.
local OFFSET = { x = 0, y = 12, z = -18 }  -- the rig, behind and above what it looks at

local common = require "common"
local vec, after = common.vec, common.after

local function behind(p)
    return { x = p.x + OFFSET.x, y = p.y + OFFSET.y, z = p.z + OFFSET.z }
end

local shakeUntil

-- The kick-off whistle (event 3 TimedKickOff, 2 NontimedKickOff) shakes the camera for half a second.
after("ActionLayerUtilsBridge_OnMatchEvent", function(_, matchKeyFrame, previousEventType)
    if matchKeyFrame.matchEvent == 2 or matchKeyFrame.matchEvent == 3 then
        CameraCtrlWrap.StartShakeCamera()
        shakeUntil = TimeWrap.GetUnscaledTime() + 0.5
        print("camera shakes on the kick-off whistle")
    end
end)

-- Play (re)starts: a one-second move behind the ball owner, replacing whatever was queued.
after("CameraCtrlUtilsBridge_SetCameraByMatchEvent", function(_, eventType, ballOwner)
    local owner = GameHubWrap.GetPlayerPosition(ballOwner)
    CameraCtrlWrap.ClearCameraMoveAction()
    CameraCtrlWrap.EnqueueCameraMoveAction(CameraCtrlWrap.GetCameraContainerPosition(), behind(owner),
        CameraCtrlWrap.GetLookAt(), owner, 1, 0, 40)
    CameraCtrlWrap.SetForceSwitchCamera(true)
    print(string.format("camera moves behind ball owner %d at %s", ballOwner, vec(owner)))
end)

-- The ball sets off: a dribble is followed over its stretch; a pass or shot replaces the queue with a
-- move that tracks it, starting at once.
after("CameraCtrlUtilsBridge_OnBallActionStart", function(_, segment)
    local duration = math.max(segment.endTime - segment.startTime, 0.1)
    local rig = CameraCtrlWrap.GetCameraContainerPosition()
    if segment.ballActionType == 0 then
        CameraCtrlWrap.SetOriginPos(rig)
        CameraCtrlWrap.SetDestPos(behind(segment["end"]))
        CameraCtrlWrap.SetOriginLookAtPos(CameraCtrlWrap.GetLookAt())
        CameraCtrlWrap.SetDestLookAtPos(segment["end"])
        CameraCtrlWrap.SetStartTime(TimeWrap.GetUnscaledTime())
        CameraCtrlWrap.SetMoveDuration(duration)
        CameraCtrlWrap.SetIsCameraFollowPlayer(true)
        print(string.format("camera follows the dribble to %s in %.2fs", vec(segment["end"]), duration))
    else
        CameraCtrlWrap.SetIsCameraFollowPlayer(false)
        CameraCtrlWrap.ClearCameraMoveAction()
        CameraCtrlWrap.EnqueueCameraMoveAction(rig, behind(segment["end"]), segment.start, segment["end"], duration, 0, 35)
        CameraCtrlWrap.SetForceSwitchCamera(true)
        print(string.format("camera tracks ball action %d from %s to %s in %.2fs", segment.ballActionType,
            vec(segment.start), vec(segment["end"]), duration))
    end
end)

local lastHalfSecond = -1
function OnFrame(frame)
    if shakeUntil and TimeWrap.GetUnscaledTime() >= shakeUntil then
        CameraCtrlWrap.EndShakeCamera()
        shakeUntil = nil
    end
    local t = TimeLineWrap.TLMatchTime()
    if math.floor(t * 2) == lastHalfSecond then return end
    lastHalfSecond = math.floor(t * 2)
    print(string.format("camera t=%.2f rig %s looking at %s, fov %.0f, follow %s, queue %d", t,
        vec(CameraCtrlWrap.GetCameraContainerPosition()), vec(CameraCtrlWrap.GetLookAt()), CameraCtrlWrap.GetCameraFov(),
        tostring(CameraCtrlWrap.GetIsCameraFollowPlayer()), CameraCtrlWrap.GetCameraMoveActionCount()))
end
