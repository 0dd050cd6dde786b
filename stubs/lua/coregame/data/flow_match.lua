-- Match data for the stand-in core game, in sample_match.lua's format: sample_match's play, with two
-- key frames the playback drops or keeps at a time already passed, and the athletes' buffs, skills
-- and effects, a deployment and coach skills for the match UI.
-- buffs: { t, buffId, athlete = onfield id, value, state, skill, marked }; skills: { t, athlete,
-- skill, target }; effects: { t, athlete, intercept, steal, influence, save }; deployed: times;
-- coachSkills: { t, id, player = true for the home side }.
local data = require "coregame.data.sample_match"

data.events = {
    { t = 0, event = 1 },             -- PrepareToKickOff
    { t = 0.5, event = 3 },           -- TimedKickOff
    { t = 0.5, event = 2 },           -- NontimedKickOff at the same time: dropped as stale
    { t = 1, event = 4 },             -- NormalPlayOn
    { t = 8.5, event = 10 },          -- ThrowIn
    { t = 8.5, event = 14, stage = 6 }, -- GameOver at the same time: still played
}
data.buffs = { { t = 2, buffId = 301, athlete = 10, value = 0.15, state = 1, skill = "S1010", marked = "" } }
data.skills = { { t = 2.5, athlete = 10, skill = "S1010", target = 11 } }
data.effects = { { t = 3, athlete = 11, intercept = 0.2, steal = 0.1, influence = 0.3, save = 0 } }
data.deployed = { 4 }
data.coachSkills = { { t = 1, id = 7, player = true }, { t = 3.5, id = 9 } }

return data
