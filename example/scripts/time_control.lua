-- Time control, as the match UI drives it: fast-forward from 2 s with a pause asked for at 4 s, a
-- pause of one real second (timed on the unscaled clock), then slow motion from 6 s to 7 s.
-- TimeLog lists { label, frame, match time, player10's x, z } at each step.
require "common"
TimeLog = {}
local phase = "live"
local resumeAt

local function report(label, frame)
    local p = GameHubWrap.GetPlayerPosition(9)
    TimeLog[#TimeLog + 1] = { label, frame, TimeLineWrap.TLMatchTime(), p.x, p.z }
    print(string.format("time: %s match=%.3f step=%.3f scale=%.2f fast-forward=%s x%.1f player10 (%.2f, %.2f)", label,
        TimeLineWrap.TLMatchTime(), TimeLineWrap.TLDeltaTime(), TimeWrap.GetTimeScale(),
        tostring(TimeLineWrap.IsInFastForward()), TimeLineWrap.GetTimeScaleMultiple(), p.x, p.z))
end

function OnFrame(frame)
    local t = TimeLineWrap.TLMatchTime()
    if phase == "live" and t >= 2 then
        TimeLineWrap.StartFastForward(4)
        TimeLineWrap.TLFreeze(4)
        phase = "fast"
        report("fast-forward, pause due at 4", frame)
    elseif phase == "fast" and TimeLineWrap.TLDeltaTime() == 0 then
        TimeLineWrap.StopFastForward()
        resumeAt = TimeWrap.GetUnscaledTime() + 1
        phase = "paused"
        report("paused", frame)
    elseif phase == "paused" and TimeWrap.GetUnscaledTime() >= resumeAt then
        report("still paused", frame)
        TimeLineWrap.TLUnfreeze()
        phase = "resumed"
    elseif phase == "resumed" and t >= 6 then
        TimeWrap.SetTimeScale(0.5)
        phase = "slow"
        report("slow motion", frame)
    elseif phase == "slow" and t >= 7 then
        TimeWrap.SetTimeScale(1)
        phase = "done"
        report("normal speed", frame)
    end
end
