-- Manual operation, as the game's UI layer runs it: when the user's player is offered the
-- choice (MatchUIDataBridge_OnManualOperateStart), the match clock stops, the pass candidates are
-- tinted (ManualOperationUtilsWrap) and the buttons shown; CHOICE_FRAMES frames later the user taps
-- MANUAL_CHOICE = { type, id } (ManualOperateType 1 Pass with GameHub's onfield id of the receiver,
-- 2 Dribble with the direction's index) through GameHubWrap.OnManualOperateFingerUp, or lets the
-- buttons time out (MANUAL_CHOICE false: GameHubWrap.AutoManualOperate). The tint goes when the
-- buttons do. It prints the offer, the choice and the passes that follow.
MANUAL_CHOICE = MANUAL_CHOICE == nil and { type = 1, id = 8 } or MANUAL_CHOICE
CHOICE_FRAMES = CHOICE_FRAMES or 20
Manual = { offered = 0 }

local after = require("common").after

local choiceFrame

after("MatchUIDataBridge_OnManualOperateStart", function(_, playerNumber, athleteId, manualOperate, player)
    Manual.offered = Manual.offered + 1
    TimeLineWrap.TLFreeze()
    local offer = manualOperate.athleteAction.manualOperateAction
    local line = string.format("player%d (athlete %d) may pass to", playerNumber, athleteId)
    for _, pass in ipairs(offer.passList) do
        ManualOperationUtilsWrap.AdjustPlayerColor(pass.onfieldId, 0.5)
        line = line .. string.format(" player%d (%.0f%%)", pass.onfieldId + 1, pass.successProbability * 100)
    end
    print(line .. string.format(" or dribble in %d direction(s); candidates tinted, clock stopped at %.2f",
        #offer.dribbleList, TimeLineWrap.TLMatchTime()))
    choiceFrame = CHOICE_FRAMES
end)

after("MatchUIDataBridge_OnManualOperateDeactivated", function()
    ManualOperationUtilsWrap.ResetPlayerMaterialColor()
    print("buttons gone, tint reset")
end)

after("ActionLayerUtilsBridge_InitBallAction", function(_, ballAction)
    local pass = ballAction.pass
    if pass and pass.passType ~= 0 then
        Manual.passTo = pass.catcherId
        print(string.format("ball passed from player%d to player%d at %.2f", pass.passerId + 1, pass.catcherId + 1, pass.startTime))
    end
end)

function OnFrame(frame)
    if not choiceFrame then return end
    choiceFrame = choiceFrame - 1
    if choiceFrame > 0 then return end
    choiceFrame = nil
    if MANUAL_CHOICE then
        print(string.format("user taps %s %d", MANUAL_CHOICE.type == 1 and "pass to" or "dribble", MANUAL_CHOICE.id))
        GameHubWrap.OnManualOperateFingerUp(MANUAL_CHOICE.type, MANUAL_CHOICE.id)
    else
        print("buttons time out")
        GameHubWrap.AutoManualOperate()
    end
end
