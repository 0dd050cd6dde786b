-- Appearance and labels, as the match UI does them: player10 gets a new look (hair, face,
-- height, low-quality kit with its name and number layout) and name labels follow player10 and
-- opponent10 on screen until player10's is removed. The art the game would load (models,
-- textures) is not shipped, so blank placeholders stand in for it.
local players = GameHub.GetInstance():GetPlayerTransforms()
local builder = players[10]:GetComponent("PlayerBuilder")
local white = {r = 1, g = 1, b = 1, a = 1}

local function Blank(name)
    local texture = UnityEngine.Texture2D(1, 1)
    texture.name = name
    return texture
end

local function BlankModel(name)
    local model = UnityEngine.GameObject(name)
    model:AddComponent("MeshRenderer").material = UnityEngine.Material(UnityEngine.Shader.Find(name))
    return model
end

local function V(v)
    return string.format("(%.3f, %.3f, %.3f, %.3f)", v.x, v.y, v.z, v.w)
end

local canvas = UnityEngine.GameObject("LabelCanvas")
canvas:AddComponent("RectTransform").sizeDelta = {x = 1280, y = 720}
local labels = canvas:AddComponent("AthleteLabels")
local label10, labelOpponent10

local function AddLabel(name, player)
    local label = UnityEngine.GameObject(name)
    label:AddComponent("RectTransform")
    label.transform:SetParent(canvas.transform, false)
    labels:AddLabel(label, player.gameObject, {x = 0, y = 2.2, z = 0}, {x = 0, y = 10}, true, true, 60, nil)
    return label
end

function OnFrame(frame)
    if frame == 1 then
        builder:Replace(BlankModel("NewFace"), Blank("FaceTex"), Blank("FaceHair"), BlankModel("NewHair"), Blank("HairTex"),
            {r = 0.3, g = 0.2, b = 0.1, a = 1}, Blank("Beard"), nil, 171, Blank("BodyTex"), Blank("BodyHair"), false, "low")
        builder:ReplaceKitNewIllumin(Blank("Kit"), Blank("NameNum"), {x = 0, y = 0.5, z = 1, w = 0.4}, nil, Blank("Normal"),
            white, white, {r = 0.9, g = 0.9, b = 0.9, a = 1}, {x = 0.215, y = 0.705, z = 0.273}, {x = 0.84, y = 0.08, z = 0.05},
            {x = 0.2, y = 0.5}, nil, "low")
        label10 = AddLabel("Label player10", players[10])
        labelOpponent10 = AddLabel("Label opponent10", players[21])
    elseif frame == 2 then
        local kit = players[10]:Find("body"):GetComponent("SkinnedMeshRenderer").sharedMaterials[1]
        local hair = players[10]:Find("Bip001 Head/hair"):GetComponent("Renderer").material
        print(string.format("appearance: player10 scale %.2f, hair %s colour %.1f, kit %s uv %s back number %s",
            players[10].localScale.x, hair.mainTexture.name, hair:GetColor("_Color").r, kit.mainTexture.name,
            V(kit:GetVector("_uvwh2")), V(kit:GetVector("_backNumPos"))))
    elseif frame == 90 then
        labels:RemoveLabel(label10)
        print("labels: player10's label removed")
    end
    if frame % 30 == 0 then
        local a, b = label10:GetComponent("RectTransform").anchoredPosition, labelOpponent10:GetComponent("RectTransform").anchoredPosition
        print(string.format("labels: frame %d player10 label (%.0f, %.0f) shown %s, opponent10 label (%.0f, %.0f) shown %s",
            frame, a.x, a.y, tostring(label10.activeSelf), b.x, b.y, tostring(labelOpponent10.activeSelf)))
    end
end
