-- Match data for the stand-in core game: sample_match.lua's kick-off, dribble and pass, simulated up to
-- t=9 but with no final whistle yet, so a script can carry the match on (example/scripts/type_hubs.lua).
local folder = debug.getinfo(1, "S").source:match("^@(.*[/\\])") or ""
local data = dofile(folder .. "sample_match.lua")
table.remove(data.events) -- GameOver
return data
