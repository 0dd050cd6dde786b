-- Stand-in for the game's coregame.bridge.CameraCtrlUtilsBridge: records every call.
require "coregame.bridge.BridgeLog"

DefineBridge("CameraCtrlUtilsBridge", {
    "OnBallActionStart", "CheckBroadcastSpotSwitch", "SetCameraByMatchEvent", "SetPlayBackCameraByMatchEvent",
    "SetNormalPlayBackBroadcast", "OnShootViewStart", "OnShootViewEnd", "OnManualOperateViewStart",
    "OnManualOperateViewDribble", "OnManualOperateViewPrepass", "OnManualOperateViewPass", "OnFingerRotate",
})
