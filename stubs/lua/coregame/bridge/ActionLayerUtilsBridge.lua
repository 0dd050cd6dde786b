-- Stand-in for the game's coregame.bridge.ActionLayerUtilsBridge: records every call; starts the match
-- opening, hands NormalPlayOn back to GameHub and picks the ball's path between dribble touches.
require "coregame.bridge.BridgeLog"

DefineBridge("ActionLayerUtilsBridge", {
    "Start", "Destroy", "OnMatchEvent", "OnNormalPlayOn", "OnWithBallActionStart", "InitBallAction",
    "DecideInterDribblePassType", "OnPostShoot", "OnDeadBallTimeEnd", "OnOneDeadBallTimeSceneStarts",
    "OnOneDeadBallTimeSceneEnd", "TestDeadBallTimeScene", "OnShootBallEnds", "OnTouchShootComplete",
    "OnAutoShoot", "OnSaveBounceFreeFly", "OnFreeFlyBallBounceOnGround", "OnFreeFlyBallHitCollider",
    "InitPlaybackClip", "OnPlaybackEnds", "OnPlaybackClipEnds", "OnLastPassInPlayback",
    "OnDemoMatchManualOperate", "OnDemoMatchManualActionStarts",
}, {
    -- GameHub.Start: the scene is up, so the opening plays; it starts the match a frame later.
    Start = function()
        GameHubWrap.MatchOpening()
    end,
    -- MatchEventConsumer sends NormalPlayOn only here; GameHub resets players, ball and timeline on it.
    OnNormalPlayOn = function(matchKeyFrame, previousEventType)
        GameHubWrap.HandleMatchEvent(matchKeyFrame, previousEventType)
    end,
    -- The ball between two dribble touches rolls along as a simulated dribble (BallPassType 0).
    DecideInterDribblePassType = function(lastTouchBallPosition, nextFirstTouchBallPosition)
        return 0
    end,
})
