-- Shooting and touch-shoot, as the game's UI layer runs it: when one of the user's players
-- (onfield ids 0-10) is about to shoot, the camera goes behind the ball facing the goal and the
-- touch-shoot is offered (FingerTest); the player's finger then swipes from the ball into the goal
-- (Touch, the host's touch screen) at SWIPE_TARGET, or leaves the shot to the timeout when the script's
-- global SWIPE_TARGET is false. It prints the shot's events, what the swipe handed to the core game and
-- where the ball flew.
SWIPE_TARGET = SWIPE_TARGET == nil and { x = 1.5, y = 1, z = -55 } or SWIPE_TARGET
TouchShoot = { offered = 0, ended = 0 }

local common = require "common"
local vec, after = common.vec, common.after

local swipe -- the finger's path on the screen: from, to, the frame it started at

after("CameraCtrlUtilsBridge_OnShootViewStart", function(_, ballPosition, playerPosition)
    CameraCtrlWrap.SetCameraContainerPosition({ x = ballPosition.x, y = 8, z = ballPosition.z + 15 })
    CameraCtrlWrap.SetCameraContainerLookAt({ x = 0, y = 0, z = -50 })
end)

after("MatchUIDataBridge_OnShootStart", function(_, onfieldId, athleteId, shoot, player)
    print(string.format("shot coming: player%d (athlete %d) aims at (%.2f, %.2f)", onfieldId + 1, athleteId,
        shoot.athleteAction.shootAction.targetPosition.x, shoot.athleteAction.shootAction.targetPosition.y))
    if onfieldId < 11 then
        local hub = GameHub.GetInstance()
        hub.fingerTest:OnTouchShootActivated(hub.fingerTest.ball, hub.shootAction)
    end
end)

after("MatchUIDataBridge_OnTouchShootActivated", function(_, timeout)
    TouchShoot.offered = TouchShoot.offered + 1
    print("touch-shoot offered")
    if SWIPE_TARGET then
        local ball = BallActionExecutorWrap.GetBallPosition()
        swipe = { from = CameraCtrlWrap.WorldToViewportPoint(ball), to = CameraCtrlWrap.WorldToViewportPoint(SWIPE_TARGET) }
        print("finger swipes from the ball " .. vec(ball) .. " to " .. vec(SWIPE_TARGET))
    end
end)

after("MatchUIDataBridge_OnTouchShootDeactivated", function()
    TouchShoot.ended = TouchShoot.ended + 1
    print("touch-shoot ended")
end)

local results = { [0] = "Goal", "Catched", "Bounced", "Miss" }

after("MatchUIDataBridge_OnPostShoot", function(_, shoot, postShoot)
    if EmulatorInputWrap.GetIsTouchShoot() then
        print(string.format("the swipe's shot went to the core game: target (%.2f, %.2f) height %.2f, control (%.2f, %.2f), %.2f s",
            EmulatorInputWrap.GetShootTargetPositionX(), EmulatorInputWrap.GetShootTargetPositionY(),
            EmulatorInputWrap.GetShootTargetPositionHeight(), EmulatorInputWrap.GetShootControlPointX(),
            EmulatorInputWrap.GetShootControlPointY(), EmulatorInputWrap.GetFlyDuration()))
    else
        print("no swipe in time: the core game shot itself")
    end
    TouchShoot.result = results[postShoot.shootResult]
    print(string.format("shot result %s: to (%.2f, %.2f) height %.2f in %.2f s", TouchShoot.result,
        postShoot.targetPosition.x, postShoot.targetPosition.y, postShoot.targetPositionHeight, postShoot.flyDuration))
end)

after("ActionLayerUtilsBridge_OnShootBallEnds", function(_, ballShoot, position)
    TouchShoot.arrived = position
    print("shot flight ends at " .. vec(position))
end)

after("MatchUIDataBridge_OnShootBallFlyEnd", function(_, shootResult)
    print("shot over: " .. results[shootResult] .. ", ball at " .. vec(BallActionExecutorWrap.GetBallPosition()))
end)

-- The finger: down on the ball, eight moves along a slightly bent line, lifted on the target.
function OnFrame(frame)
    if not swipe then return end
    swipe.frame = swipe.frame or frame
    local i = frame - swipe.frame
    common.swipe(swipe.from, swipe.to, i)
    if i > 8 then swipe = nil end
end
