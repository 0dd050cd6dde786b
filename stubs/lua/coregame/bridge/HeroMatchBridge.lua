-- Stand-in for the game's coregame.bridge.HeroMatchBridge: records every call.
require "coregame.bridge.BridgeLog"

DefineBridge("HeroMatchBridge", { "OnHeroMatchEvent", "OnHeroMatchEnds", "OnManualOperateStart" })
