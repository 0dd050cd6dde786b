-- Helpers the example scripts share (require "common"; the host puts the scripts' folder on
-- package.path): output printed at once, in order with the host's lines; vectors formatted; hooks
-- run after or before a global (bridge) function; a finger's swipe on the host's touch screen.
io.stdout:setvbuf("no")
local common = {}

function common.vec(v)
    return string.format("(%.2f, %.2f, %.2f)", v.x, v.y, v.z)
end

-- Runs f(result, ...) with the function's result and arguments after the function itself.
function common.after(name, f)
    local original = _G[name]
    _G[name] = function(...)
        local result = original(...)
        f(result, ...)
        return result
    end
end

-- Runs f(...) with the function's arguments before the function itself.
function common.before(name, f)
    local original = _G[name]
    _G[name] = function(...)
        f(...)
        return original(...)
    end
end

-- Step i (0-9) of a swipe from one point of the camera's view to another: finger 0 down on from,
-- eight moves along a slightly bent line, lifted on to.
function common.swipe(from, to, i)
    local t = math.min(i / 8, 1)
    local bend = 0.1 * math.sin(t * math.pi)
    Touch(0, i <= 8, from.x + (to.x - from.x) * t + (to.y - from.y) * bend,
        from.y + (to.y - from.y) * t - (to.x - from.x) * bend)
end

return common
