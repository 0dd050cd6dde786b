-- Commentary, as the match UI reads it out: the playback calls CommentaryOnEvent, which the first call
-- loads from ui.control.manager.CommentaryManager; each frame the new events are described.
-- Ids: -10000 the opening, -1 a match key frame, -2 a pass, -3 a shot, else the acting athlete's id.
require "common"
local read = 0

local function describe(event)
    local id, data = event.id, event.data
    if id == -10000 then
        return "the opening"
    elseif id == -1 then
        return string.format("key frame %d at %.2f, stage %d", data.MatchEvent, data.Time, data.MatchInfo.Stage)
    elseif id == -2 or id == -3 then
        return (id == -2 and "pass " or "shot ") .. tostring(data)
    end
    return string.format("athlete %d: %s", id, tostring(data.athleteAction))
end

function OnFrame(frame)
    while CommentaryEvents and read < #CommentaryEvents do
        read = read + 1
        print(string.format("commentary: t=%.2f %s", TimeLineWrap.TLMatchTime(), describe(CommentaryEvents[read])))
    end
end
