-- Match flow, as the match UI follows it: the match start, every key frame the playback hands to Lua
-- (NormalPlayOn included, which the bridge hands back to GameHub), and the ball owner's changes.
-- FlowLog.events lists { time, event, previous event, stage, score } in the order they arrived.
local before = require("common").before
FlowLog = { events = {}, owners = {} }

before("MatchUIDataBridge_OnMatchStart", function()
    FlowLog.startTime = TimeLineWrap.TLMatchTime()
    print(string.format("flow: match started, opening %s", tostring(GameHub.GetInstance().isOpening)))
end)

before("ActionLayerUtilsBridge_OnMatchEvent", function(frame, previousEventType)
    local info = frame.matchInfo
    FlowLog.events[#FlowLog.events + 1] = { frame.time, frame.matchEvent, previousEventType, info.stage,
        info.playerScore .. ":" .. info.opponentScore }
    print(string.format("flow: t=%.2f event %d after %d, stage %d, score %d:%d, %d events played", frame.time,
        frame.matchEvent, previousEventType, info.stage, info.playerScore, info.opponentScore,
        GameHub.GetInstance().matchEventCount))
end)

before("MatchUIDataBridge_OnPlayerNameChangeMsg", function(athleteId)
    if FlowLog.owners[#FlowLog.owners] ~= athleteId then
        FlowLog.owners[#FlowLog.owners + 1] = athleteId
        print(string.format("flow: t=%.2f ball owner %d, play from left to right: %s", TimeLineWrap.TLMatchTime(),
            athleteId, tostring(GameHubWrap.IsFromLeftToRight())))
    end
end)
