-- Match data for the stand-in core game, in sample_match.lua's format: a second-half kick-off at 1:0,
-- a dribble to the right and a ground pass to the right wing.
local idle, run, dribble, pass, trap = "A01", "Run", "Dribble", "PassShort", "Trap"

local function standing(athleteId, x, y)
    return { athleteId = athleteId, path = { { 2, x, y } }, actions = { { t = 2, anim = idle, transition = 0 } } }
end

local function running(athleteId, path)
    return { athleteId = athleteId, path = path, actions = { { t = 2, anim = run, transition = 0 } } }
end

-- Touch frames of the clips (as in the animation clip list), the ball 0.6 m ahead on the ground.
local dribbleTouch = { first = 4, last = 16, total = 24, x = 0, y = 0.6, height = 0.11 }
local passTouch = { first = 10, last = 10, total = 30, x = 0, y = 0.6, height = 0.11 }
local trapTouch = { first = 8, last = 8, total = 24, x = 0, y = 0.6, height = 0.11 }

return {
    step = 0.1, kickOff = 2, endTime = 10,
    stage = 2, isPlayerOnNorth = false,
    ballLead = 0.6, ballHeight = 0.11,
    events = {
        { t = 0.5, event = 1, playerScore = 1 },            -- PrepareToKickOff
        { t = 1.5, event = 2, playerScore = 1 },            -- NontimedKickOff
        { t = 2, event = 4, playerScore = 1 },              -- NormalPlayOn
        { t = 10, event = 14, stage = 6, playerScore = 1 }, -- GameOver
    },
    athletes = {
        standing(3001, 0, -47),
        standing(3002, -18, -28), standing(3003, -6, -31), standing(3004, 6, -31), standing(3005, 18, -28),
        standing(3006, -20, -12), standing(3007, -7, -15), standing(3008, 7, -15),
        { athleteId = 3009, path = { { 2, 22, -14 }, { 5.6, 18, 2 }, { 9, 14, 12 } }, actions = {
            { t = 2, anim = run, transition = 0 },
            { t = 5.33, anim = trap, ball = trapTouch },
            { t = 7.47, anim = dribble, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.7 } },
        } },
        { athleteId = 3010, path = { { 2, 0, -0.6 }, { 4, 5, 4 }, { 4.4, 5, 4 }, { 9, 10, 8 } }, actions = {
            { t = 2, anim = dribble, transition = 0, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.9 } },
            { t = 3.67, anim = pass, ball = passTouch, status = { name = "Pass", type = "Ground", targetAthlete = { onfieldId = 9 },
                targetPosition = { x = 18, y = 2.6 }, duration = 1.5, successProbability = 0.75 } },
            { t = 4.4, anim = run },
        } },
        standing(3011, -6, -2),
        standing(4001, 0, 47),
        standing(4002, 18, 28), standing(4003, 6, 31), standing(4004, -6, 31), standing(4005, -18, 28),
        standing(4006, 20, 12), standing(4007, 7, 15), standing(4008, -7, 15), standing(4009, -20, 12),
        running(4010, { { 2, 0, 10 }, { 6, 6, 2 }, { 9, 12, 6 } }),
        standing(4011, -6, 10),
    },
    ball = {
        { t = 2, type = "Dribble", owner = 10 },
        { t = 4, type = "PassGround", owner = 10 },
        { t = 5.6, type = "Dribble", owner = 9 },
        { t = 7.6, type = "Dribble", owner = 9 },
        { t = 9, type = "Dribble", owner = 9 },
    },
}
