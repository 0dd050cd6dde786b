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
        focusType = action.focusType or 0,
    }
end

-- Where the ball is at a ball frame: as given, or just ahead of its owner's feet.
local function ballPosition(data, frame)
    if frame.x then return { x = frame.x, y = frame.y } end
    local position, direction = locate(data.athletes[frame.owner], frame.t)
    return { x = position.x + direction.x * data.ballLead, y = position.y + direction.y * data.ballLead }
end

-- The user's shot (a home athlete's action with touchShoot): the simulation waits at the kick until
-- GameEvent continues it after the touch-shoot, then shoots where the swipe aimed or, after a timeout,
-- where it aimed itself (the action's status); inside the goal frame it scores, else it misses.
local function touchShoot(athlete, action, t)
    DataProvider.Wait()
    if CoreGameController.NeedToStop() then return end
    local aim = action.status
    local target, height, control, duration = aim.targetPosition, aim.targetPositionHeight, aim.controlPosition, aim.flyDuration
    if EmulatorInputWrap.GetIsTouchShoot() then
        target = { x = EmulatorInputWrap.GetShootTargetPositionX(), y = EmulatorInputWrap.GetShootTargetPositionY() }
        height = EmulatorInputWrap.GetShootTargetPositionHeight()
        control = { x = EmulatorInputWrap.GetShootControlPointX(), y = EmulatorInputWrap.GetShootControlPointY() }
        duration = EmulatorInputWrap.GetFlyDuration()
    end
    local scored = math.abs(target.x) < Constants.GoalPostHalfDistance and height < Constants.GoalCrossbarHeight
    local shot = { name = "Shoot", shootResult = scored and "Goal" or "Miss", goalProbability = aim.goalProbability,
        targetPosition = target, targetPositionHeight = height, controlPosition = control, flyDuration = duration }
    FuncPlayerEnqueue(athlete.onfieldId - 1, athleteState(athlete, { t = t, anim = action.anim, status = shot }), t, false)
end

-- The user's manual operation (an action with status ManualOperate): the simulation waits until
-- GameEvent continues it with the choice, then plays the file's branch for it: "pass<onfieldId>" for a
-- pass offered in passList, "dribble<index>" for one in dribbleList, else "auto". Actions and ball
-- frames with a branch are sent only in it; athletes take their paths[branch] if they have one.
local function manualChoice(data, offer)
    DataProvider.Wait()
    if CoreGameController.NeedToStop() then return end
    local kind, choice = EmulatorInputWrap.GetManualOperateType(), "auto"
    for _, pass in ipairs(offer.passList or {}) do
        if kind == 1 and pass.onfieldId == EmulatorInputWrap.GetManualOperateTargetOnfieldId() then choice = "pass" .. pass.onfieldId end
    end
    local index = EmulatorInputWrap.GetManualOperateDirectionIndex()
    if kind == 2 and offer.dribbleList and offer.dribbleList[index] then choice = "dribble" .. index end
    data.choice = choice
    for _, athlete in ipairs(data.athletes) do
        athlete.path = athlete.paths and athlete.paths[choice] or athlete.path
    end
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
    local function at(t, send, branch)
        sends[#sends + 1] = { t = t, n = #sends, send = send, branch = branch }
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
            end, action.branch)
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
        end, frame.branch)
    end
    -- The match UI's data (see flow_match.lua); athletes by their 0-based slot as for the ball owner.
    for _, b in ipairs(data.buffs or {}) do
        at(b.t, function()
            FuncAthleteBuffEnqueue(b.buffId, b.t, data.athletes[b.athlete].athleteId, b.athlete - 1, b.value, b.state, b.skill, b.marked)
        end)
    end
    for _, s in ipairs(data.skills or {}) do
        at(s.t, function() FuncAthleteSkillEnqueue(s.t, s.athlete - 1, s.skill, s.target - 1) end)
    end
    for _, e in ipairs(data.effects or {}) do
        at(e.t, function()
            FuncAthleteEffectEnqueue(e.t, e.athlete - 1, nil, nil, nil, e.intercept, e.steal, e.influence, e.save)
        end)
    end
    for _, t in ipairs(data.deployed or {}) do
        at(t, function() DataProvider.DeployedEventEnqueue(t) end)
    end
    for _, c in ipairs(data.coachSkills or {}) do
        local enqueue = c.player and DataProvider.PlayerCoachSkillEnqueue or DataProvider.OpponentCoachSkillEnqueue
        at(c.t, function() enqueue({ Time = c.t, CoachSkillId = c.id }) end)
    end
    -- The user's turns come after all else the simulation has produced up to them.
    for _, athlete in ipairs(data.athletes) do
        for _, action in ipairs(athlete.actions) do
            if action.touchShoot then
                local kick = action.t + action.ball.last / Constants.FramePerSecond
                at(kick, function() touchShoot(athlete, action, kick + 0.1) end, action.branch)
            elseif action.status and action.status.name == "ManualOperate" then
                at(action.t, function() manualChoice(data, action.status) end, action.branch)
            end
        end
    end
    table.sort(sends, function(a, b) return a.t < b.t or (a.t == b.t and a.n < b.n) end)
    return sends
end

-- The player's tactics and formation changes from the match UI, taken at the next step: the core game
-- reads the JSON and clears the flag, so the UI sees its change was taken.
local function takeTeamInput(now)
    if EmulatorInputWrap.GetIsTacticsChanged() then
        EmulatorInputWrap.SetIsTacticsChanged(false)
        print(string.format("core game: tactics from %.1f s: %s", now, EmulatorInputWrap.GetTacticsJson()))
    end
    if EmulatorInputWrap.GetIsFormationChanged() then
        EmulatorInputWrap.SetIsFormationChanged(false)
        print(string.format("core game: formation from %.1f s: %s", now, EmulatorInputWrap.GetFormatonJson()))
    end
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
            if sends[next].branch == nil or sends[next].branch == data.choice then
                sends[next].send()
            end
            next = next + 1
        end
        FuncSetLatestTime(now)
        takeTeamInput(now)
        FuncCoreGameSleep()
        if CoreGameController.NeedToStop() then
            return
        end
    end
end
