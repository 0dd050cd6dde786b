-- Match UI feed, as the match UI receives it: the pre-match screen's state, the match start, each
-- action with its success chance, the ball owner, coach skills, and the athletes' buffs, skills,
-- effects and deployment. UIFeed lists one line per call, in order; UIFeedAt[line] is the match time
-- the line first came.
local before = require("common").before
UIFeed, UIFeedAt = {}, {}

local lines = {
    OnEnablePreMatch = function() return "pre-match on" end,
    OnDisablePreMatch = function() return "pre-match off" end,
    OnMatchStart = function() return "match start" end,
    OnPlayerActionStart = function(id, athleteId, actionType, probability, action, name)
        return string.format("action %d athlete %d type %d %s p=%.2f", id, athleteId, actionType, name, probability)
    end,
    OnPlayerNameChangeMsg = function(athleteId) return string.format("ball owner %d", athleteId) end,
    OnCoachSkillCast = function(player, opponent) return string.format("coach skills %d %d", player, opponent) end,
    OnAthleteBuff = function(b)
        return string.format("buff %d athlete %d slot %d value %.2f state %d skill %s", b.BuffId, b.AthleteId,
            b.OnfieldId, b.Value, b.State, b.SkillId)
    end,
    OnAthleteSkill = function(s)
        return string.format("skill %s slot %d target %d", s.SkillId, s.OnfieldId, s.TargetOnfieldId)
    end,
    OnAthleteEffect = function(e)
        return string.format("effect slot %d intercept %.2f steal %.2f influence %.2f", e.Id, e.InterceptRate,
            e.StealRate, e.InfluenceRate)
    end,
    OnDeployedEvent = function() return "deployed" end,
}

for name, line in pairs(lines) do
    before("MatchUIDataBridge_" .. name, function(...)
        local text, t = line(...), TimeLineWrap.TLMatchTime()
        UIFeed[#UIFeed + 1], UIFeedAt[text] = text, UIFeedAt[text] or t
        print(string.format("ui: t=%.2f %s", t, text))
    end)
end
