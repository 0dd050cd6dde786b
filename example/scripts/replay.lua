-- Instant replay, as the match UI would run it: record live play from the kick-off, stop once the
-- pass has been trapped, replay the clip through the executors, then return to live play.
-- Start: dotnet run --project example -- stubs/lua/coregame/data/sample_match.lua 330 example/scripts/replay.lua
local after = require("common").after
local phase = "live"
local stopAt

local function report(label)
    local ball = BallActionExecutorWrap.GetBallPosition()
    local p10, p11 = GameHubWrap.GetPlayerPosition(9), GameHubWrap.GetPlayerPosition(10)
    print(string.format("replay: %s t=%.2f ball (%.2f, %.2f) player10 (%.2f, %.2f) player11 (%.2f, %.2f)",
        label, TimeLineWrap.TLTime(), ball.x, ball.z, p10.x, p10.z, p11.x, p11.z))
end

-- Recording starts when play goes on, at the play-on's time.
after("ActionLayerUtilsBridge_OnNormalPlayOn", function(_, matchKeyFrame, previousEventType)
    if not PlaybackCenterWrap.InRecordMode() and not PlaybackCenterWrap.InPlaybackMode() then
        PlaybackCenterWrap.StartRecording(matchKeyFrame.time, 10)
        phase = "recording"
        report("recording from " .. matchKeyFrame.time)
    end
end)

ActionLayerUtilsBridge_InitPlaybackClip = function(startTime, startEvent, lastPass, shootStartTime)
    BridgeRecord("ActionLayerUtilsBridge_InitPlaybackClip", startTime, startEvent, lastPass, shootStartTime)
    print(string.format("replay: clip from %.2f, start event %d, shot at %.2f", startTime, startEvent, shootStartTime))
end

ActionLayerUtilsBridge_OnPlaybackEnds = function()
    BridgeRecord("ActionLayerUtilsBridge_OnPlaybackEnds")
    phase = "live again"
    report("playback ended")
end

function OnFrame(frame)
    local t = TimeLineWrap.TLTime()
    if phase == "recording" and t >= 5 then
        -- Saved as a match highlight, then replayed from its start.
        PlaybackCenterWrap.StopRecording(4, true)
        PlaybackCenterWrap.StartPlaybackMatchHighlights(0)
        PlaybackCenterWrap.StartPlaybackClip(0)
        phase, stopAt = "playback", frame + 90
        report("playback started")
    elseif phase == "playback" and frame % 15 == 0 then
        report("in playback")
    end
    if phase == "playback" and frame == stopAt then
        GameHubWrap.StopPlayback(0, true)
        phase = "stopping"
    elseif phase == "live again" and frame % 30 == 0 then
        report("live")
    end
end
