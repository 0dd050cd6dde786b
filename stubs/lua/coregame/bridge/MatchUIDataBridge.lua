-- Stand-in for the game's coregame.bridge.MatchUIDataBridge: records every call.
require "coregame.bridge.BridgeLog"

DefineBridge("MatchUIDataBridge", {
    "OnEnablePreMatch", "OnDisablePreMatch", "OnMatchStart", "OnShowMatchTips", "OnHideMatchTips",
    "OnPlayerNameChangeMsg", "OnPlayerActionStart", "OnShootStart", "OnPostShoot", "OnShootBallFlyStart",
    "OnShootBallFlyEnd", "OnTouchShootActivated", "OnTouchShootDeactivated", "OnManualOperateStart",
    "OnManualOperateEnd", "OnManualOperateActivated", "OnManualOperateDeactivated",
    "OnManualOperateDisableUnselectedButtons", "OnCoachSkillCast", "OnAthleteBuff", "OnAthleteEffect",
    "OnAthleteSkill", "OnDeployedEvent",
})
