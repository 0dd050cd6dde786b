-- Stand-in for the game's ui.control.manager.CommentaryManager: CommentaryOnEvent records each event.
require "coregame.bridge.BridgeLog"

function CommentaryOnEvent(id, data)
    BridgeRecord("CommentaryOnEvent", id, data)
end
