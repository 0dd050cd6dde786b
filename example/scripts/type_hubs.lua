-- Game data through the type hubs while the match runs: reads Constants, GameHub and EmulatorInput
-- members, then, where the simulated data ends (unfinished_match.lua, t=9), writes the next play as
-- the simulation would: player11 stops (an Action starting at a Frame), the team frame, and a goal
-- (a MatchKeyFrame with its MatchInfo) followed by the final whistle.
-- Start: dotnet run --project example -- stubs/lua/coregame/data/unfinished_match.lua 450 example/scripts/type_hubs.lua
require "common"
local DataProvider = ActionLayer.DataProvider
local hub = GameHub.GetInstance()
local input = EmulatorInput.GetInstance()

print(string.format("hubs: pitch %g x %g, goal posts at +-%.2f, crossbar %.2f",
    Constants.PitXLength, Constants.PitZLength, Constants.GoalPostHalfDistance, Constants.GoalCrossbarHeight))
input:SetFormationJson('{"formation": "4-3-3"}')
input:SetIsFormationChanged(true)
hub.manualOperateAthleteOnfieldId = 11
print(string.format("hubs: formation %s changed %s, manual operate athlete %d, touch shoot %s",
    input:GetFormatonJson(), tostring(input:GetIsFormationChanged()), hub.manualOperateAthleteOnfieldId,
    tostring(input:GetIsTouchShoot())))

local function keyFrame(time, event, stage, playerScore, isGoal)
    local info = ActionLayer.MatchInfo()
    info.Stage = stage
    info.PlayerScore = playerScore
    info.IsGoal = isGoal
    info.GoalAthleteId = isGoal and 1011 or 0
    local ids = ActionLayer.MatchInfo.CreateAthleteArray()
    for k = 1, 22 do ids[k] = k <= 11 and 1000 + k or 1989 + k end
    info.ToAthleteId = ids
    local frame = ActionLayer.MatchKeyFrame()
    frame.Time = time
    frame.MatchEvent = event
    frame.MatchInfo = info
    frame.MatchStatsJson = "{}"
    return frame
end

local written = false
function OnFrame(frame)
    local t = TimeLineWrap.TLMatchTime()
    if not written and t >= 8.5 then
        written = true
        local name = GameHub.GetPlayerNameById(10)
        local position = hub:GetPlayerTransform(10).position
        print(string.format("hubs: t=%.2f %s at (%.2f, %.2f), near goal %s", t, name, position.x, position.z,
            tostring(hub:GetGoalNear(true))))

        local start = ActionLayer.Frame()
        start.time = 9
        start.position = { x = position.x, y = position.z }
        start.rotation = { x = 0, y = 1 }
        local stop = ActionLayer.Action()
        stop.nameHash = 0
        stop.actionStartFrame = start
        DataProvider.PlayerEnqueue(10, stop)
        local at = stop.actionStartFrame:GetPosition()
        print(string.format("hubs: %s stops at t=%g at (%.2f, %.2f)", name, stop.actionStartFrame.time, at.x, at.z))

        local team = ActionLayer.TeamFrame()
        team.Time = 9
        team.IsManualOperateEnded = true
        DataProvider.PlayerTeamEnqueue(team)

        DataProvider.MatchEnqueue(keyFrame(9.5, 2, 1, 1, true)) -- the kick-off after player11's goal: 1:0
        DataProvider.MatchEnqueue(keyFrame(11, 14, 6, 1, false)) -- GameOver
    end
end
