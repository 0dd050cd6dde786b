-- Gacha swipe-to-shoot, run on the gacha scene (GachaScene): the gacha screen's Lua behaviour
-- "ui.gacha.GachaShoot" receives the curved shot GachaFingerTest builds from a swipe (OnShootEndCallback)
-- and prints it. The player's finger (Touch, the host's touch screen) first swipes over the goal, which
-- shoots nothing, then into it at GACHA_TARGET.
-- Start: dotnet run --project example -- gacha 30 example/scripts/gacha.lua
GACHA_TARGET = GACHA_TARGET or { x = -2, y = 0.5, z = -55 }
Gacha = { shots = 0 }

local common = require "common"
local vec = common.vec

package.loaded["ui.gacha.GachaShoot"] = {
    OnShootEndCallback = function(self, shootPath)
        Gacha.shots = Gacha.shots + 1
        Gacha.path = shootPath
        print(string.format("gacha shot from %s to %s curving through %s in %.2f s", vec(shootPath.startPosition),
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
        print(Gacha.shots .. " gacha shot(s) so far")
        return
    end
    if i == 0 then print("finger swipes from the ball to " .. vec(to)) end
    common.swipe(ball, to, i)
end
