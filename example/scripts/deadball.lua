-- Dead-ball cut-scenes (job 15), as the game's UI layer plays them: at the kick-off whistle the match
-- clock stops and two scenes play at the centre spot, the captains' handshake (with the referee, the
-- camera orbiting, the ball placed, a card, a flag and the board shown) and the referee's whistle
-- (the camera close up, the ball spinning). When the last one ends the cut-scene manager hands back
-- to the match and the clock runs again; RestoreNormalMatchInSeconds ends them anyway after 8 s.
local PLAYER10, OPPONENT10, REFEREE = 9, 20, Constants.RefereeId

local function say(...)
    print(...)
    io.stdout:flush()
end

local handshake = {
    scenePosition = { x = 0, y = 0 }, sceneRotation = 0,
    characterActions = {
        { id = PLAYER10, action = "Handshake", position = { x = -0.5, y = 0 }, rotation = 90 },
        { id = OPPONENT10, action = "Handshake", position = { x = 0.5, y = 0 }, rotation = -90 },
        { id = REFEREE, action = "Whistle", position = { x = 0, y = 2 }, rotation = 180, isSupportRole = true },
    },
    cameraActions = { "CameraOrbit" },
    ballAction = "Origin", cardAction = "CardShow", flagAction = "FlagWave", boardAction = "BoardShow",
}

local whistle = {
    scenePosition = { x = 0, y = 1 }, sceneRotation = 90,
    characterActions = {
        { id = REFEREE, action = "Whistle", position = { x = 0, y = 1 }, rotation = 0 },
    },
    cameraActions = { "CameraCloseUp" },
    ballAction = "BallSpin",
}

local playing = false

local onMatchEvent = ActionLayerUtilsBridge_OnMatchEvent
function ActionLayerUtilsBridge_OnMatchEvent(matchKeyFrame, previousEventType)
    onMatchEvent(matchKeyFrame, previousEventType)
    if matchKeyFrame.matchEvent == 3 and not playing then
        playing = true
        TimeLineWrap.TLFreeze(TimeLineWrap.TLTime())
        DeadBallTimeManagerWrap.AddScene(handshake, 0)
        DeadBallTimeManagerWrap.AddScene(whistle, 0)
        DeadBallTimeManagerWrap.RestoreNormalMatchInSeconds(8)
        say(string.format("t=%.2f kick-off whistle: clock stopped, two cut-scenes queued", TimeLineWrap.TLMatchTime()))
    end
end

local onSceneStarts = ActionLayerUtilsBridge_OnOneDeadBallTimeSceneStarts
function ActionLayerUtilsBridge_OnOneDeadBallTimeSceneStarts()
    onSceneStarts()
    say("cut-scene starts")
end

local onSceneEnd = ActionLayerUtilsBridge_OnOneDeadBallTimeSceneEnd
function ActionLayerUtilsBridge_OnOneDeadBallTimeSceneEnd()
    onSceneEnd()
    say("cut-scene ends")
end

local onDeadBallTimeEnd = ActionLayerUtilsBridge_OnDeadBallTimeEnd
function ActionLayerUtilsBridge_OnDeadBallTimeEnd()
    onDeadBallTimeEnd()
    playing = false
    TimeLineWrap.TLUnfreeze()
    say(string.format("back to the match at t=%.2f", TimeLineWrap.TLMatchTime()))
end

local function vec(v)
    return string.format("(%.2f, %.2f, %.2f)", v.x, v.y, v.z)
end

function OnFrame(frame)
    if playing and frame % 15 == 0 then
        say(string.format("frame %d: player10 %s  opponent10 %s  camera rig %s  fov %.0f", frame,
            vec(GameHubWrap.GetPlayerPosition(PLAYER10)), vec(GameHubWrap.GetPlayerPosition(OPPONENT10)),
            vec(CameraCtrlWrap.GetCameraContainerPosition()), CameraCtrlWrap.GetCameraFov()))
    end
end
