-- Gacha swipe-to-shoot (job 22), run on the gacha scene (GachaScene): the gacha screen's Lua behaviour
-- "ui.gacha.GachaShoot" receives the curved shot GachaFingerTest builds from a swipe (OnShootEndCallback)
-- and prints it. The player's finger (Touch, the host's touch screen) first swipes over the goal, which
-- shoots nothing, then into it at GACHA_TARGET.
GACHA_TARGET = GACHA_TARGET or { x = -2, y = 0.5, z = -55 }
Gacha = { shots = 0 }

local function say(...)
    print(...)
    io.stdout:flush()
end

local function vec(v)
    return string.format("(%.2f, %.2f, %.2f)", v.x, v.y, v.z)
end

package.loaded["ui.gacha.GachaShoot"] = {
    OnShootEndCallback = function(self, shootPath)
        Gacha.shots = Gacha.shots + 1
        Gacha.path = shootPath
        say(string.format("gacha shot from %s to %s curving through %s in %.2f s", vec(shootPath.startPosition),
            vec(shootPath.endPosition), vec(shootPath.controlPoint), shootPath.flyDuration))
    end,
}

local camera = UnityEngine.Camera.main
local ball = camera:WorldToViewportPoint(UnityEngine.GameObject.Find("Ball").transform.position)
local swipes = { camera:WorldToViewportPoint({ x = 0, y = 12, z = -55 }), camera:WorldToViewportPoint(GACHA_TARGET) }

-- Each swipe: down on the ball, eight moves along a slightly bent line, lifted on its end; 12 frames apart.
function OnFrame(frame)
    local to = swipes[math.floor((frame - 1) / 12) + 1]
    local i = (frame - 1) % 12
    if not to or i > 10 then return end
    if i == 10 then
        say(Gacha.shots .. " gacha shot(s) so far")
        return
    end
    if i == 0 then say("finger swipes from the ball to " .. vec(to)) end
    local t = math.min(i / 8, 1)
    local bend = 0.1 * math.sin(t * math.pi)
    Touch(0, i <= 8, ball.x + (to.x - ball.x) * t + (to.y - ball.y) * bend, ball.y + (to.y - ball.y) * t - (to.x - ball.x) * bend)
end
