-- Stand-in for the game's coregame.bridge.MatchUtilsBridge: records every call and names a device level.
require "coregame.bridge.BridgeLog"

DefineBridge("MatchUtilsBridge", { "GetDeviceLevel" }, {
    GetDeviceLevel = function()
        return "high"
    end,
})
