-- Stand-in for the game's Lua bridge layer: the call log and the definer shared by the *Bridge modules.

-- BridgeLog[function name] = { count = calls so far, args = the last call's arguments, n = their number }.
BridgeLog = BridgeLog or {}

function BridgeRecord(name, ...)
    local entry = BridgeLog[name] or { count = 0 }
    entry.count = entry.count + 1
    entry.args = { ... }
    entry.n = select("#", ...)
    BridgeLog[name] = entry
end

-- Defines the global <prefix>_<name> for each name in names; each records its call, then returns what
-- handlers[name] (if any) returns.
function DefineBridge(prefix, names, handlers)
    for _, name in ipairs(names) do
        local full = prefix .. "_" .. name
        local handler = handlers and handlers[name]
        _G[full] = function(...)
            BridgeRecord(full, ...)
            if handler then
                return handler(...)
            end
        end
    end
end
