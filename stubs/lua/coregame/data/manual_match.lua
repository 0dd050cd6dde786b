-- Match data for the stand-in core game (coregame/entry.lua), format as in sample_match.lua: player10
-- dribbles up and, once the playback runs (it starts after 3 s of match data), the user decides what he does next (a ManualOperate action; its passList names
-- GameHub's 0-based onfield ids, its dribbleList the directions by index): the simulation waits for
-- the choice and then plays the branch for it: "pass8" (to player9), "pass10" (to player11),
-- "dribble1" (on up the pitch) or "auto", the simulation's own choice (to player11).
local idle, run, dribble, pass, trap = "A01", "Run", "Dribble", "PassShort", "Trap"

local function standing(athleteId, x, y)
    return { athleteId = athleteId, path = { { 1, x, y } }, actions = { { t = 1, anim = idle, transition = 0 } } }
end

local dribbleTouch = { first = 4, last = 16, total = 24, x = 0, y = 0.6, height = 0.11 }
local passTouch = { first = 10, last = 10, total = 30, x = 0, y = 0.6, height = 0.11 }
local trapTouch = { first = 8, last = 8, total = 24, x = 0, y = 0.6, height = 0.11 }

-- player10's ground pass at 4.6 to the receiver (onfield id) at target, in one branch.
local function passTo(branch, receiver, target)
    return { t = 4.6, anim = pass, ball = passTouch, branch = branch, status = { name = "Pass", type = "Ground",
        targetAthlete = { onfieldId = receiver }, targetPosition = target, duration = 1.17, successProbability = 0.8 } }
end

-- A receiver runs to the pass's target by 6.1 and traps the ball there in the pass branches.
local function receiver(athleteId, x, y, target, branches)
    local athlete = { athleteId = athleteId, path = { { 1, x, y } }, paths = {}, actions = { { t = 1, anim = idle, transition = 0 } } }
    for _, branch in ipairs(branches) do
        athlete.paths[branch] = { { 4.2, x, y }, { 6.1, target.x, target.y - 0.6 } }
        table.insert(athlete.actions, { t = 4.2, anim = run, branch = branch })
        table.insert(athlete.actions, { t = 6.1, anim = trap, ball = trapTouch, branch = branch })
    end
    return athlete
end

local toPlayer9, toPlayer11 = { x = 12, y = 10 }, { x = -10, y = 12 }

return {
    step = 0.1, kickOff = 1, endTime = 10,
    stage = 1, isPlayerOnNorth = false,
    ballLead = 0.6, ballHeight = 0.11,
    events = {
        { t = 0, event = 1 },           -- PrepareToKickOff
        { t = 0.5, event = 3 },         -- TimedKickOff
        { t = 1, event = 4 },           -- NormalPlayOn
        { t = 10, event = 14, stage = 6 }, -- GameOver
    },
    athletes = {
        standing(1001, 0, -48),
        standing(1002, -20, -30), standing(1003, -7, -33), standing(1004, 7, -33), standing(1005, 20, -30),
        standing(1006, -22, -14), standing(1007, -8, -16), standing(1008, 8, -16),
        receiver(1009, 14, 4, toPlayer9, { "pass8" }),
        { athleteId = 1010, path = { { 1, 0, -9 }, { 4.6, 0, 5 } },
            paths = { dribble1 = { { 1, 0, -9 }, { 4.6, 0, 5 }, { 6.2, 0, 10 } } }, actions = {
            { t = 1, anim = dribble, transition = 0, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.9 } },
            { t = 2, anim = dribble, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.9 } },
            { t = 3, anim = dribble, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.9 } },
            { t = 4, anim = dribble, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.9 } },
            { t = 4.4, anim = dribble, status = { name = "ManualOperate", manualOperateTimes = 1,
                passList = {
                    { onfieldId = 8, targetPosition = toPlayer9, successProbability = 0.8, type = "Ground" },
                    { onfieldId = 10, targetPosition = toPlayer11, successProbability = 0.6, type = "Ground" },
                },
                dribbleList = { { index = 1, targetPosition = { x = 0, y = 10 }, successProbability = 0.7 } } } },
            passTo("pass8", 9, toPlayer9), passTo("pass10", 11, toPlayer11), passTo("auto", 11, toPlayer11),
            { t = 4.6, anim = dribble, ball = dribbleTouch, branch = "dribble1", status = { name = "Dribble", successProbability = 0.7 } },
            { t = 5.4, anim = dribble, ball = dribbleTouch, branch = "dribble1", status = { name = "Dribble", successProbability = 0.7 } },
        } },
        receiver(1011, -12, 6, toPlayer11, { "pass10", "auto" }),
        standing(2001, 0, 48),
        standing(2002, 20, 30), standing(2003, 7, 33), standing(2004, -7, 33), standing(2005, -20, 30),
        standing(2006, 22, 14), standing(2007, 8, 16), standing(2008, -8, 16), standing(2009, -22, 14),
        standing(2010, 3, 14), standing(2011, -3, 14),
    },
    ball = {
        { t = 1, type = "Dribble", owner = 10 },
        { t = 2, type = "Dribble", owner = 10 },
        { t = 3, type = "Dribble", owner = 10 },
        { t = 4, type = "Dribble", owner = 10 },
        { t = 4.9333, type = "PassGround", owner = 10, x = 0, y = 5.6, branch = "pass8" },
        { t = 6.3667, type = "Dribble", owner = 9, x = 12, y = 10, branch = "pass8" },
        { t = 4.9333, type = "PassGround", owner = 10, x = 0, y = 5.6, branch = "pass10" },
        { t = 6.3667, type = "Dribble", owner = 11, x = -10, y = 12, branch = "pass10" },
        { t = 4.9333, type = "PassGround", owner = 10, x = 0, y = 5.6, branch = "auto" },
        { t = 6.3667, type = "Dribble", owner = 11, x = -10, y = 12, branch = "auto" },
        { t = 4.6, type = "Dribble", owner = 10, x = 0, y = 5.6, branch = "dribble1" },
        { t = 5.4, type = "Dribble", owner = 10, branch = "dribble1" },
        { t = 8, type = "Dribble", owner = 10, x = 0, y = 10.6, branch = "dribble1" },
        { t = 8, type = "Dribble", owner = 9, x = 12, y = 10.6, branch = "pass8" },
        { t = 8, type = "Dribble", owner = 11, x = -10, y = 12.6, branch = "pass10" },
        { t = 8, type = "Dribble", owner = 11, x = -10, y = 12.6, branch = "auto" },
    },
}
