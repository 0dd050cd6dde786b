-- Ball trajectories and free flight: prints each flight the bridge sets up through
-- BallActionExecutorWrap when it starts (InitBallAction), the pass type Lua picks between two dribble
-- touches (DecideInterDribblePassType, which the C# side plays), the shot's end and the free flight
-- after it with its bounces and hits. With shot_match.lua the user leaves the shot to the touch-shoot
-- timeout (touchshoot.lua without a swipe).
local common = require "common"
local vec, after = common.vec, common.after

local passTypes = { [0] = "simulated dribble", "unload", "lob", "ground straight", "air straight", "rainbow",
    "rainbow in-curve", "rainbow out-curve", "bounce once", "throw-in", "header" }

after("ActionLayerUtilsBridge_DecideInterDribblePassType", function(passType, lastTouch, nextTouch)
    print("between dribble touches " .. vec(lastTouch) .. " -> " .. vec(nextTouch) .. ": " .. passTypes[passType])
end)

after("ActionLayerUtilsBridge_InitBallAction", function(_, ballAction)
    local flight = ballAction.pass or ballAction.shoot
    local kind = ballAction.pass and passTypes[ballAction.pass.passType] .. " pass" or "shot"
    print(string.format("%s %s -> %s, %.2f s to %.2f s, ball now %s", kind, vec(flight.startPosition or flight.startPoint),
        vec(flight.endPosition or flight.endPoint), flight.startTime, flight.endTime, vec(BallActionExecutorWrap.GetBallPosition())))
end)

after("ActionLayerUtilsBridge_OnShootBallEnds", function(_, ballShoot, position, lastPosition)
    print("shot flight ends at " .. vec(position) .. "; free flight goes on from there")
end)

after("ActionLayerUtilsBridge_OnFreeFlyBallBounceOnGround", function(_, ball)
    print(string.format("free flight bounces at %s, falling %.2f m/s", vec(ball.position), ball.verticalSpeed))
end)

local colliders = { "the net's back", "a side", "the top", "an advertising board" }

after("ActionLayerUtilsBridge_OnFreeFlyBallHitCollider", function(_, ball, collider)
    print(string.format("free flight hits %s at %s", colliders[collider], vec(ball.position)))
end)

SWIPE_TARGET = false
dofile((debug.getinfo(1, "S").source:match("^@(.*[/\\])") or "") .. "touchshoot.lua")
