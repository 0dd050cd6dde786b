-- Stand-in for the game's coregame.bridge.ActionLayerUtilsBridge: records every call; starts the match
-- opening, hands NormalPlayOn back to GameHub, picks the ball's path between dribble touches and sets
-- up its flights: passes, shots and the free flight after them.
require "coregame.bridge.BridgeLog"

local Gravity = 9.8

-- The upward speed that takes the ball from height y0 to y1 in the given seconds.
local function launchSpeed(y0, y1, seconds)
    return (y1 - y0 + 0.5 * Gravity * seconds * seconds) / seconds
end

DefineBridge("ActionLayerUtilsBridge", {
    "Start", "Destroy", "OnMatchEvent", "OnNormalPlayOn", "OnWithBallActionStart", "InitBallAction",
    "DecideInterDribblePassType", "OnPostShoot", "OnDeadBallTimeEnd", "OnOneDeadBallTimeSceneStarts",
    "OnOneDeadBallTimeSceneEnd", "TestDeadBallTimeScene", "OnShootBallEnds", "OnTouchShootComplete",
    "OnAutoShoot", "OnSaveBounceFreeFly", "OnFreeFlyBallBounceOnGround", "OnFreeFlyBallHitCollider",
    "InitPlaybackClip", "OnPlaybackEnds", "OnPlaybackClipEnds", "OnLastPassInPlayback",
    "OnDemoMatchManualOperate", "OnDemoMatchManualActionStarts",
}, {
    -- GameHub.Start: the scene is up, so the opening plays; it starts the match a frame later.
    Start = function()
        GameHubWrap.MatchOpening()
    end,
    -- MatchEventConsumer sends NormalPlayOn only here; GameHub resets players, ball and timeline on it.
    OnNormalPlayOn = function(matchKeyFrame, previousEventType)
        GameHubWrap.HandleMatchEvent(matchKeyFrame, previousEventType)
    end,
    -- The ball between two dribble touches rolls along as a simulated dribble (BallPassType 0).
    DecideInterDribblePassType = function(lastTouchBallPosition, nextFirstTouchBallPosition)
        return 0
    end,
    -- A pass or shot starts: the ball's spin, and for the ones through the air the launch speed that
    -- brings it down at its end point in its time (curves also get their bend, one bounce its bounce).
    InitBallAction = function(ballAction)
        local flight = ballAction.pass or ballAction.shoot
        if not flight then return end
        local from, to = flight.startPosition or flight.startPoint, flight.endPosition or flight.endPoint
        local duration = math.max(flight.endTime - flight.startTime, 0.01)
        local dx, dz = to.x - from.x, to.z - from.z
        local length = math.sqrt(dx * dx + dz * dz)
        if length > 1e-4 then
            local turns = length / duration / 60 / (2 * math.pi * Constants.BallRadius)
            BallActionExecutorWrap.SetRotationAxisAndAngle({ x = dz / length, y = 0, z = -dx / length }, turns * 360)
        end
        local passType = ballAction.pass and ballAction.pass.passType
        if passType == 0 then
            BallActionExecutorWrap.SetDribbleHoriziontalAccleration(0.3)
        elseif passType == 8 then
            local bounce = 0.6
            BallActionExecutorWrap.SetBounceParams(bounce, bounce, launchSpeed(from.y, Constants.BallRadius, duration * bounce),
                launchSpeed(Constants.BallRadius, to.y, duration * (1 - bounce)), -Gravity)
        else
            if (passType == 6 or passType == 7) and length > 1e-4 then
                local side = (passType == 6 and 0.15 or -0.15) * length
                BallActionExecutorWrap.SetBezierPoint({ x = dx / 2 - dz / length * side, y = 0, z = dz / 2 + dx / length * side },
                    { x = dx, y = 0, z = dz })
            end
            BallActionExecutorWrap.SetVerticalInitialSpeed(launchSpeed(from.y, to.y, duration), -Gravity)
        end
    end,
    -- A scored or missed shot flies on freely: along its curve's end direction (from the control point
    -- to the end) at its mean ground speed, falling as its arc does there. A caught one stays.
    OnShootBallEnds = function(ballShoot, position, lastPosition)
        if ballShoot.shootResult ~= 0 and ballShoot.shootResult ~= 3 then return end
        local from, to, bend = ballShoot.startPoint, ballShoot.endPoint, ballShoot.projectedControlPoint
        local duration = math.max(ballShoot.endTime - ballShoot.startTime, 0.01)
        local dx, dz = to.x - bend.x, to.z - bend.z
        local tangent = math.max(math.sqrt(dx * dx + dz * dz), 1e-4)
        local speed = math.sqrt((to.x - from.x) ^ 2 + (to.z - from.z) ^ 2) / duration
        BallActionExecutorWrap.InvokeFreeFly({ x = dx / tangent * speed, y = (to.y - from.y) / duration - 0.5 * Gravity * duration,
            z = dz / tangent * speed }, ballShoot.shootResult == 0)
    end,
    -- A keeper's parry: the ball flies off away from him.
    OnSaveBounceFreeFly = function(keeperPosition, saveAction, ballPosition)
        local dx, dz = ballPosition.x - keeperPosition.x, ballPosition.z - keeperPosition.z
        local length = math.max(math.sqrt(dx * dx + dz * dz), 1e-4)
        BallActionExecutorWrap.InvokeFreeFly({ x = dx / length * 8, y = 3, z = dz / length * 8 }, false)
    end,
    -- The grass takes a fifth of the ground speed and half the fall speed, which turns upward.
    OnFreeFlyBallBounceOnGround = function(ball)
        BallActionExecutorWrap.OnFreeFlyBounceOnGround(ball.horizontalSpeedMag * 0.8, ball.horizontalDirection, -ball.verticalSpeed * 0.5)
    end,
    -- The net (a goal) turns the ball back with a twentieth of its speed; a post, the crossbar or an
    -- advertising board with half. The goal's top sends a miss that lands on it back up; its roof
    -- sends a goal that rises into it back down.
    OnFreeFlyBallHitCollider = function(ball, collider)
        local direction, vertical = ball.horizontalDirection, ball.verticalSpeed
        if collider == 1 or collider == 4 then
            direction = { x = direction.x, y = 0, z = -direction.z }
        elseif collider == 2 then
            direction = { x = -direction.x, y = 0, z = direction.z }
        else
            vertical = ball.isGoal and -math.abs(vertical) or math.abs(vertical)
        end
        local keep = ball.isGoal and 0.05 or 0.5
        BallActionExecutorWrap.OnFreeFlyCollision(ball.horizontalSpeedMag * keep, direction, vertical * keep)
    end,
})
