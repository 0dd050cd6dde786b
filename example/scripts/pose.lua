-- Lua poses players, as the game's UI layer would: when player10 starts a new action it
-- looks at the ball, points with its upper body and becomes the shooter; every half second the
-- script prints what GameHubWrap reports about the players.
local PLAYER = 9          -- player10
local BALL_ID = Constants.BallId

local common = require "common"
local vec, after = common.vec, common.after

local posed = false
after("PlayerUpperBodyUtilsBridge_OnNewActionStart", function(_, id, action)
    if id ~= PLAYER or posed then return end
    posed = true
    local now = TimeLineWrap.TLTime()
    GameHubWrap.AddIKAction(id, {
        ikType = 0, startWeight = 0, targetWeight = 1, bodyWeight = 0.2, headWeight = 1,
        eyesWeight = 1, clampWeight = 0.5, targetId = BALL_ID, startTime = now, duration = 2,
        lookSmoother = 5,
    })
    GameHubWrap.AddUpperBodyLayerAction(id, { actionName = "Point", transitionPercent = 0.9 })
    GameHubWrap.SetShooter(id)
    print(string.format("t=%.2f player10 starts action %d: looks at the ball, points, shooter %d",
        now, action.nameHash, GameHubWrap.GetShooter()))
end)

local lastHalfSecond = -1
function OnFrame(frame)
    local t = TimeLineWrap.TLMatchTime()
    if math.floor(t * 2) == lastHalfSecond then return end
    lastHalfSecond = math.floor(t * 2)
    local ik = GameHubWrap.HasCurrentIKAction(PLAYER) and GameHubWrap.GetCurrentIKAction(PLAYER)
    print(string.format("pose t=%.2f athlete %d at %s angle %.1f, left-to-right %s, head look-at %s, upper body %s, next action %d",
        t, GameHubWrap.GetAthleteId(PLAYER), vec(GameHubWrap.GetPlayerPosition(PLAYER)),
        GameHubWrap.GetPlayerRotationAngle(PLAYER), tostring(GameHubWrap.IsFromLeftToRight()),
        ik and string.format("target %d weight %.2f", ik.targetId, ik.weight) or "none",
        tostring(GameHubWrap.IsDoingUpperBodyAction(PLAYER)), GameHubWrap.PeekNextAction(PLAYER).nameHash))
end
