-- Stand-in for the game's ui.control.manager.CommentaryManager: CommentaryOnEvent records each event,
-- and keeps them in order in CommentaryEvents ({ id, data }) for the commentary to be read out.
require "coregame.bridge.BridgeLog"

CommentaryEvents = {}

function CommentaryOnEvent(id, data)
    BridgeRecord("CommentaryOnEvent", id, data)
    CommentaryEvents[#CommentaryEvents + 1] = { id = id, data = data }
end
