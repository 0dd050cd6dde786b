-- Match data for the stand-in core game (coregame/entry.lua): a kick-off, a dribble and a ground pass.
-- Times are match seconds. The pitch is the (x, y) plane, y along its length; the home team (onfield
-- ids 1-11) starts in y < 0 and faces +y, the away team (12-22) faces -y.
-- athletes[onfieldId]: athleteId (MatchInfo.ToAthleteId), path = waypoints { t, x, y } (moves linearly
--   between them, stands before the first and after the last), actions = { t = start, anim = animator
--   state, transition = cross-fade (0 = none), ball = touch frames and ball offset (x right, y ahead)
--   for a with-ball action, status = outputActionStatus as DataProvider reads it, focusType = what a
--   blend-tree action turns to: 0 nothing (default), 1-100 the athlete of onfield id focusType - 1, 101 the
--   ball, 102 the home goal, 103 the away goal }.
-- ball: frames { t, type = BallFrameType name, owner = onfield id, x, y (default: ballLead metres ahead
--   of the owner), height (default ballHeight), curve = BallCurveType number }.
-- events: match key frames { t, event = MatchEventType number, stage = MatchStage number (default
--   stage), playerScore, opponentScore }.
local idle, run, dribble, pass, trap = "A01", "Run", "Dribble", "PassShort", "Trap"

local function standing(athleteId, x, y)
    return { athleteId = athleteId, path = { { 1, x, y } }, actions = { { t = 1, anim = idle, transition = 0 } } }
end

local function running(athleteId, path)
    return { athleteId = athleteId, path = path, actions = { { t = 1, anim = run, transition = 0 } } }
end

-- Touch frames of the clips (as in the animation clip list), the ball 0.6 m ahead on the ground.
local dribbleTouch = { first = 4, last = 16, total = 24, x = 0, y = 0.6, height = 0.11 }
local passTouch = { first = 10, last = 10, total = 30, x = 0, y = 0.6, height = 0.11 }
local trapTouch = { first = 8, last = 8, total = 24, x = 0, y = 0.6, height = 0.11 }

return {
    step = 0.1, kickOff = 1, endTime = 9,
    stage = 1, isPlayerOnNorth = false,
    ballLead = 0.6, ballHeight = 0.11,
    events = {
        { t = 0, event = 1 },           -- PrepareToKickOff
        { t = 0.5, event = 3 },         -- TimedKickOff
        { t = 1, event = 4 },           -- NormalPlayOn
        { t = 9, event = 14, stage = 6 }, -- GameOver
    },
    athletes = {
        standing(1001, 0, -48),
        standing(1002, -20, -30), standing(1003, -7, -33), standing(1004, 7, -33), standing(1005, 20, -30),
        standing(1006, -22, -14), running(1007, { { 1, -8, -16 }, { 8, -6, 2 } }),
        standing(1008, 8, -16), standing(1009, 22, -14),
        { athleteId = 1010, path = { { 1, 0, -0.6 }, { 3, 0, 6.4 }, { 3.4, 0, 6.4 }, { 8, 4, 14 } }, actions = {
            { t = 1, anim = dribble, transition = 0, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.9 } },
            { t = 2.67, anim = pass, ball = passTouch, status = { name = "Pass", type = "Ground", targetAthlete = { onfieldId = 11 },
                targetPosition = { x = -12.3, y = 10.5 }, duration = 1.3, successProbability = 0.85 }, focusType = 11 },
            { t = 3.4, anim = run },
        } },
        { athleteId = 1011, path = { { 1, -5, -1 }, { 4.4, -12, 10 }, { 8, -14, 20 } }, actions = {
            { t = 1, anim = run, transition = 0 },
            { t = 4.13, anim = trap, ball = trapTouch },
            { t = 6.27, anim = dribble, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.8 } },
            { t = 7.87, anim = dribble, ball = dribbleTouch, status = { name = "Dribble", successProbability = 0.8 } },
        } },
        standing(2001, 0, 48),
        standing(2002, 20, 30), standing(2003, 7, 33), standing(2004, -7, 33), standing(2005, -20, 30),
        standing(2006, 22, 14), standing(2007, 8, 16), running(2008, { { 1, -8, 16 }, { 8, -12, 18 } }),
        standing(2009, -22, 14),
        running(2010, { { 1, 0, 10 }, { 4, 0, 7.5 }, { 6, -8, 10 } }),
        running(2011, { { 1, 6, 10 }, { 5, -4, 14 }, { 8, -10, 16 } }),
    },
    ball = {
        { t = 1, type = "Dribble", owner = 10 },
        { t = 3, type = "PassGround", owner = 10 },
        { t = 4.4, type = "Dribble", owner = 11 },
        { t = 6.4, type = "Dribble", owner = 11 },
        { t = 8, type = "Dribble", owner = 11 },
    },
}
