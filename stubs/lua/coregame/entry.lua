-- Stand-in for the game's core game (coregame.entry): matchManager:main replays a match data file into
-- DataProvider, step by step as a simulation would, on CoreGameController's worker thread.
-- The file is named by the match initializer the host sets: EmulatorInput's {"matchData": "<path>"}.
-- Its format is described in coregame/data/sample_match.lua.

local DataProvider = ActionLayer.DataProvider
local CoreGameController = ActionLayer.CoreGameController
local MatchKeyFrame = ActionLayer.MatchKeyFrame
local MatchInfo = ActionLayer.MatchInfo

-- Position {x, y} and body direction {x, y} of an athlete at time t: linear between the waypoints of
-- its path, facing along the current leg while it moves, else facing its team's way.
local function locate(athlete, t)
    local path = athlete.path
    local a, b = path[1], path[1]
    for k = 2, #path do
        b = path[k]
        if t < b[1] then break end
        a = b
    end
    local f = 0
    if b[1] > a[1] then f = math.min(math.max((t - a[1]) / (b[1] - a[1]), 0), 1) end
    local x, y = a[2] + (b[2] - a[2]) * f, a[3] + (b[3] - a[3]) * f
    local dx, dy = b[2] - a[2], b[3] - a[3]
    local length = math.sqrt(dx * dx + dy * dy)
    if t < a[1] or t >= b[1] or length < 1e-6 then
        dx, dy, length = 0, athlete.onfieldId <= 11 and 1 or -1, 1
    end
    return { x = x, y = y }, { x = dx / length, y = dy / length }
end

-- The athlete table FuncPlayerEnqueue reads for one action of the file.
local function athleteState(athlete, action)
    local position, direction = locate(athlete, action.t)
    local info = { name = action.anim }
    local ball = action.ball
    if ball then
        info.firstTouch, info.lastTouch, info.totalFrame = ball.first, ball.last, ball.total
        info.firstTouchBallPosition = { x = ball.x, y = ball.y }
        info.lastTouchBallPosition = { x = ball.x, y = ball.y }
        info.firstTouchBallHeight, info.lastTouchBallHeight = ball.height, ball.height
    end
    return {
        currentAnimation = {
            type = "Normal", animationInfo = info, hasBall = ball ~= nil,
            transitionDuration = action.transition or 0.2,
        },
        position = position,
        bodyDirection = direction,
        outputActionStatus = action.status,
        focusType = 0,
    }
end

-- Where the ball is at a ball frame: as given, or just ahead of its owner's feet.
local function ballPosition(data, frame)
    if frame.x then return { x = frame.x, y = frame.y } end
    local position, direction = locate(data.athletes[frame.owner], frame.t)
    return { x = position.x + direction.x * data.ballLead, y = position.y + direction.y * data.ballLead }
end

local function keyFrame(data, event)
    local info = MatchInfo()
    info.Stage = event.stage or data.stage
    info.PlayerScore = event.playerScore or 0
    info.OpponentScore = event.opponentScore or 0
    info.IsPlayerOnNorth = data.isPlayerOnNorth
    local ids = {}
    for k, athlete in ipairs(data.athletes) do ids[k] = athlete.athleteId end
    info.ToAthleteId = ids
    local ball = data.ball[1]
    for _, frame in ipairs(data.ball) do
        if frame.t <= event.t then ball = frame end
    end
    info.BallPosition = ballPosition(data, ball)
    local frame = MatchKeyFrame()
    frame.Time = event.t
    frame.MatchEvent = event.event
    frame.MatchInfo = info
    frame.MatchStatsJson = "{}"
    return frame
end

-- Everything the file holds, as sends in time order.
local function schedule(data)
    local sends = {}
    local function at(t, send)
        sends[#sends + 1] = { t = t, n = #sends, send = send }
    end
    for _, event in ipairs(data.events) do
        at(event.t, function() DataProvider.MatchEnqueue(keyFrame(data, event)) end)
    end
    for id, athlete in ipairs(data.athletes) do
        athlete.onfieldId = id
        local slot = (id - 1) % 11
        local enqueue = id <= 11 and FuncPlayerEnqueue or FuncOpponentEnqueue
        local move = id <= 11 and FuncPlayerMovementEnqueue or FuncOpponentMovementEnqueue
        for _, action in ipairs(athlete.actions) do
            at(action.t, function()
                enqueue(slot, athleteState(athlete, action), action.t, action.t == data.kickOff)
            end)
        end
        for step = math.floor(data.kickOff / data.step + 0.5), math.floor(data.endTime / data.step + 0.5) do
            local t = step * data.step
            at(t, function()
                local position, direction = locate(athlete, t)
                move(slot, { currentTime = t }, { position = position, bodyDirection = direction }, t == data.kickOff)
            end)
        end
    end
    for _, frame in ipairs(data.ball) do
        at(frame.t, function()
            FuncBallFrameEnqueue(frame.t, ballPosition(data, frame), frame.height or data.ballHeight,
                frame.type, frame.curve or 0, frame.owner - 1, frame.t == data.kickOff)
        end)
    end
    table.sort(sends, function(a, b) return a.t < b.t or (a.t == b.t and a.n < b.n) end)
    return sends
end

matchManager = {}

-- One simulation step per data.step of match time: publish what the step produced, tell DataProvider
-- how far the match has got, and sleep while far ahead of the playback.
function matchManager:main()
    local initializer = EmulatorInputWrap.GetInitializerJson() or ""
    local path = initializer:match('"matchData"%s*:%s*"([^"]*)"')
    assert(path, "the match initializer names no matchData file: " .. initializer)
    local data = dofile(path)
    local sends = schedule(data)
    local next = 1
    for step = 0, math.floor(data.endTime / data.step + 0.5) do
        local now = step * data.step
        while sends[next] and sends[next].t <= now + 1e-4 do
            sends[next].send()
            next = next + 1
        end
        FuncSetLatestTime(now)
        FuncCoreGameSleep()
        if CoreGameController.NeedToStop() then
            return
        end
    end
end
