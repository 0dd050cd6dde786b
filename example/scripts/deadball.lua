-- Dead-ball cut-scenes, as the game's UI layer plays them: at the kick-off whistle the match
-- clock stops and two scenes play at the centre spot, the captains' handshake (with the referee, the
-- camera orbiting, the ball placed, a card, a flag and the board shown) and the referee's whistle
-- (the camera close up, the ball spinning). When the last one ends the cut-scene manager hands back
-- to the match and the clock runs again; RestoreNormalMatchInSeconds ends them anyway after 8 s.
local PLAYER10, OPPONENT10, REFEREE = 9, 20, Constants.RefereeId

local common = require "common"
local after, vec = common.after, common.vec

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

after("ActionLayerUtilsBridge_OnMatchEvent", function(_, matchKeyFrame, previousEventType)
    if matchKeyFrame.matchEvent == 3 and not playing then
        playing = true
        TimeLineWrap.TLFreeze(TimeLineWrap.TLTime())
        DeadBallTimeManagerWrap.AddScene(handshake, 0)
        DeadBallTimeManagerWrap.AddScene(whistle, 0)
        DeadBallTimeManagerWrap.RestoreNormalMatchInSeconds(8)
        print(string.format("t=%.2f kick-off whistle: clock stopped, two cut-scenes queued", TimeLineWrap.TLMatchTime()))
    end
end)

after("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneStarts", function()
    print("cut-scene starts")
end)

after("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneEnd", function()
    print("cut-scene ends")
end)

after("ActionLayerUtilsBridge_OnDeadBallTimeEnd", function()
    playing = false
    TimeLineWrap.TLUnfreeze()
    print(string.format("back to the match at t=%.2f", TimeLineWrap.TLMatchTime()))
end)

function OnFrame(frame)
    if playing and frame % 15 == 0 then
        print(string.format("frame %d: player10 %s  opponent10 %s  camera rig %s  fov %.0f", frame,
            vec(GameHubWrap.GetPlayerPosition(PLAYER10)), vec(GameHubWrap.GetPlayerPosition(OPPONENT10)),
            vec(CameraCtrlWrap.GetCameraContainerPosition()), CameraCtrlWrap.GetCameraFov()))
    end
end
