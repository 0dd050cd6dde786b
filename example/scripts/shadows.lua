-- Shadows, as the match UI sets them up: once the shadow handlers have registered on the
-- first frame, the quality setting picks default shadows by day at 60% intensity; later the light
-- turns and player10's projected shadow follows it.
local vec = require("common").vec
local manager = ShadowManager.GetInstance()
local player10 = GameHub.GetInstance():GetPlayerTransforms()[10]

-- The centre of player10's projected shadow box: handlers registered in player order, 8 corners each.
local function Shadow10()
    local v = manager.ShadowGameObject:GetComponent("MeshFilter").mesh.vertices
    local x, z = 0, 0
    for i = 9 * 8 + 1, 9 * 8 + 8 do
        x, z = x + v[i].x / 8, z + v[i].z / 8
    end
    return string.format("(%.2f, %.2f)", x, z)
end

function OnFrame(frame)
    if frame == 1 then
        manager:Init("default", false)
        manager:SetShadowIntensity(0.6)
        local box = player10:Find("ShadowBox"):GetComponent("Renderer")
        print(string.format("shadows: default by day, intensity %.1f, shadow camera culls layer mask %d, player and ball shadows lit from %s",
            box.material:GetFloat("_ShodowIntensity"), manager.Camera.cullingMask,
            vec(player10:GetComponent("PlayerShadowCtrl").lightDirection)))
    elseif frame == 90 then
        manager.LightTransform.eulerAngles = {x = 30, y = 90, z = 0}
        print("shadows: light turned to (30, 90, 0)")
    end
    if frame % 30 == 0 then
        local p = player10.position
        print(string.format("shadows: frame %d player10 at (%.2f, %.2f), shadow centre %s, light direction %s", frame, p.x, p.z,
            Shadow10(), vec(manager.ShadowFirstPassMaterial:GetVector("_LightDirection"))))
    end
end
