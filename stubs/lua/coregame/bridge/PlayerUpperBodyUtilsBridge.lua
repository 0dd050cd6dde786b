-- Stand-in for the game's coregame.bridge.PlayerUpperBodyUtilsBridge: records every call.
require "coregame.bridge.BridgeLog"

DefineBridge("PlayerUpperBodyUtilsBridge", {
    "Start", "Destroy", "OnNewActionStart", "OnFirstTouchBall", "OnLastTouchBall",
    "OnManualOperateStart", "OnManualOperateChoice",
})
