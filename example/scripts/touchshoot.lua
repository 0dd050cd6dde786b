-- Shooting and touch-shoot (job 8), as the game's UI layer runs it: when one of the user's players
-- (onfield ids 0-10) is about to shoot, the camera goes behind the ball facing the goal and the
-- touch-shoot is offered (FingerTest); the player's finger then swipes from the ball into the goal
-- (Touch, the host's touch screen) at SWIPE_TARGET, or leaves the shot to the timeout when the script's
-- global SWIPE_TARGET is false. It prints the shot's events, what the swipe handed to the core game and
-- where the ball flew.
SWIPE_TARGET = SWIPE_TARGET == nil and { x = 1.5, y = 1, z = -55 } or SWIPE_TARGET
TouchShoot = { offered = 0, ended = 0 }

local function say(...)
    print(...)
    io.stdout:flush()
end

local function vec(v)
    return string.format("(%.2f, %.2f, %.2f)", v.x, v.y, v.z)
end

-- Runs f with a bridge function's arguments after the function itself.
local function after(name, f)
    local original = _G[name]
    _G[name] = function(...)
        original(...)
        f(...)
    end
end

local swipe -- the finger's path on the screen: from, to, the frame it started at

after("CameraCtrlUtilsBridge_OnShootViewStart", function(ballPosition, playerPosition)
    CameraCtrlWrap.SetCameraContainerPosition({ x = ballPosition.x, y = 8, z = ballPosition.z + 15 })
    CameraCtrlWrap.SetCameraContainerLookAt({ x = 0, y = 0, z = -50 })
end)

after("MatchUIDataBridge_OnShootStart", function(onfieldId, athleteId, shoot, player)
    say(string.format("shot coming: player%d (athlete %d) aims at (%.2f, %.2f)", onfieldId + 1, athleteId,
        shoot.athleteAction.shootAction.targetPosition.x, shoot.athleteAction.shootAction.targetPosition.y))
    if onfieldId < 11 then
        local hub = GameHub.GetInstance()
        hub.fingerTest:OnTouchShootActivated(hub.fingerTest.ball, hub.shootAction)
    end
end)

after("MatchUIDataBridge_OnTouchShootActivated", function(timeout)
    TouchShoot.offered = TouchShoot.offered + 1
    say("touch-shoot offered")
    if SWIPE_TARGET then
        local ball = BallActionExecutorWrap.GetBallPosition()
        swipe = { from = CameraCtrlWrap.WorldToViewportPoint(ball), to = CameraCtrlWrap.WorldToViewportPoint(SWIPE_TARGET) }
        say("finger swipes from the ball " .. vec(ball) .. " to " .. vec(SWIPE_TARGET))
    end
end)

after("MatchUIDataBridge_OnTouchShootDeactivated", function()
    TouchShoot.ended = TouchShoot.ended + 1
    say("touch-shoot ended")
end)

local results = { [0] = "Goal", "Catched", "Bounced", "Miss" }

after("MatchUIDataBridge_OnPostShoot", function(shoot, postShoot)
    if EmulatorInputWrap.GetIsTouchShoot() then
        say(string.format("the swipe's shot went to the core game: target (%.2f, %.2f) height %.2f, control (%.2f, %.2f), %.2f s",
            EmulatorInputWrap.GetShootTargetPositionX(), EmulatorInputWrap.GetShootTargetPositionY(),
            EmulatorInputWrap.GetShootTargetPositionHeight(), EmulatorInputWrap.GetShootControlPointX(),
            EmulatorInputWrap.GetShootControlPointY(), EmulatorInputWrap.GetFlyDuration()))
    else
        say("no swipe in time: the core game shot itself")
    end
    TouchShoot.result = results[postShoot.shootResult]
    say(string.format("shot result %s: to (%.2f, %.2f) height %.2f in %.2f s", TouchShoot.result,
        postShoot.targetPosition.x, postShoot.targetPosition.y, postShoot.targetPositionHeight, postShoot.flyDuration))
end)

after("ActionLayerUtilsBridge_OnShootBallEnds", function(ballShoot, position)
    TouchShoot.arrived = position
    say("shot flight ends at " .. vec(position))
end)

after("MatchUIDataBridge_OnShootBallFlyEnd", function(shootResult)
    say("shot over: " .. results[shootResult] .. ", ball at " .. vec(BallActionExecutorWrap.GetBallPosition()))
end)

-- The finger: down on the ball, eight moves along a slightly bent line, lifted on the target.
function OnFrame(frame)
    if not swipe then return end
    swipe.frame = swipe.frame or frame
    local i = frame - swipe.frame
    local t = math.min(i / 8, 1)
    local bend = 0.1 * math.sin(t * math.pi)
    local x = swipe.from.x + (swipe.to.x - swipe.from.x) * t + (swipe.to.y - swipe.from.y) * bend
    local y = swipe.from.y + (swipe.to.y - swipe.from.y) * t - (swipe.to.x - swipe.from.x) * bend
    Touch(0, i <= 8, x, y)
    if i > 8 then swipe = nil end
end
