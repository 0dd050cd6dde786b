-- Match data for the stand-in core game (coregame/entry.lua), format as in sample_match.lua: the home
-- team plays on the north half (isPlayerOnNorth) towards the goal at y = -55; player10 dribbles in and
-- shoots, a touch shot (touchShoot): the simulation waits at the kick for the user's swipe. Its
-- status is the simulation's own shot, taken when the touch-shoot times out: PreShoot's targetPosition
-- (goal line x, y), targetPositionHeight, controlPosition (the curve's ground control point) and
-- flyDuration.
local idle, run, dribble, shoot = "A01", "Run", "Dribble", "Shoot"

local function standing(athleteId, x, y)
    return { athleteId = athleteId, path = { { 1, x, y } }, actions = { { t = 1, anim = idle, transition = 0 } } }
end

local dribbleTouch = { first = 4, last = 16, total = 24, x = 0, y = 0.6, height = 0.11 }
local shootTouch = { first = 16, last = 16, total = 40, x = 0, y = 0.6, height = 0.11 }

return {
    step = 0.1, kickOff = 1, endTime = 9,
    stage = 1, isPlayerOnNorth = true,
    ballLead = 0.6, ballHeight = 0.11,
    events = {
        { t = 0, event = 1 },           -- PrepareToKickOff
        { t = 0.5, event = 3 },         -- TimedKickOff
        { t = 1, event = 4 },           -- NormalPlayOn
        { t = 9, event = 14, stage = 6 }, -- GameOver
    },
    athletes = {
        standing(1001, 0, 48),
        standing(1002, 20, 30), standing(1003, 7, 33), standing(1004, -7, 33), standing(1005, -20, 30),
        standing(1006, 22, 14), standing(1007, 8, 16), standing(1008, -8, 16), standing(1009, -22, 14),
        { athleteId = 1010, path = { { 1, 0, -25 }, { 2.6, 0, -31 }, { 3.6, 0, -31.4 } }, actions = {
            { t = 1, anim = dribble, transition = 0, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.9 } },
            { t = 2.6, anim = shoot, ball = shootTouch, touchShoot = true, status = { name = "PreShoot",
                targetPosition = { x = 2.5, y = -55 }, targetPositionHeight = 1.2, controlPosition = { x = 2, y = -43 },
                flyDuration = 0.8, goalProbability = 0.4, shootAbility = 0.7 } },
            { t = 4.5, anim = run },
        } },
        standing(1011, -10, -20),
        standing(2001, 0, -53),
        standing(2002, -20, -30), standing(2003, -7, -35), standing(2004, 7, -35), standing(2005, 20, -30),
        standing(2006, -22, -14), standing(2007, -8, -16), standing(2008, 8, -16), standing(2009, 22, -14),
        standing(2010, 3, -10), standing(2011, -3, -10),
    },
    ball = {
        { t = 1, type = "Dribble", owner = 10, x = 0, y = -25.6 },
        { t = 2.6, type = "Dribble", owner = 10, x = 0, y = -31.6 },
        { t = 3.1333, type = "Shoot", owner = 10, x = 0, y = -31.6 },
        { t = 6, type = "Out", owner = 10, x = 2.5, y = -56 },
    },
}
