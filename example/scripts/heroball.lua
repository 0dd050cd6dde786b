-- Hero-ball highlight, as the game's UI layer shows it: two seconds into play the match
-- clock stops, the main camera is handed over and the scene's hero-ball highlight is shown; its
-- HeroMatchBridge calls are printed, and when it ends it is hidden and the match goes on.
local vec = require("common").vec

-- The highlight's controller requires the bridge module when shown; loaded first, it is not reloaded
-- over the handlers below, which record each call as it does and print it.
require "coregame.bridge.HeroMatchBridge"

local heroMatch = UnityEngine.GameObject.Find("HeroMatchStage").transform:Find("HeroMatch").gameObject
local actors = {}
for i = 1, 3 do
    actors[i] = heroMatch.transform:Find("HeroActor" .. i)
end
local ball = UnityEngine.GameObject.Find("Ball").transform
local started, shown = false, false

function HeroMatchBridge_OnManualOperateStart(operateType)
    BridgeRecord("HeroMatchBridge_OnManualOperateStart", operateType)
    print("hero ball: manual operation " .. operateType .. " offered")
end

function HeroMatchBridge_OnHeroMatchEvent(eventType)
    BridgeRecord("HeroMatchBridge_OnHeroMatchEvent", eventType)
    print("hero ball: event " .. eventType)
end

function HeroMatchBridge_OnHeroMatchEnds()
    BridgeRecord("HeroMatchBridge_OnHeroMatchEnds")
    heroMatch:SetActive(false)
    CameraCtrlWrap.SetIsTakenOver(false)
    TimeLineWrap.TLUnfreeze()
    shown = false
    print(string.format("hero ball ends: back to the match at t=%.2f", TimeLineWrap.TLMatchTime()))
end

function OnFrame(frame)
    if not started and TimeLineWrap.TLMatchTime() >= 2 then
        started = true
        TimeLineWrap.TLFreeze(TimeLineWrap.TLTime())
        CameraCtrlWrap.SetIsTakenOver(true)
        heroMatch:SetActive(true)
        shown = true
        print(string.format("hero ball starts at t=%.2f", TimeLineWrap.TLMatchTime()))
    elseif shown and frame % 10 == 0 then
        print(string.format("frame %d: hero %s  defender %s  keeper %s  ball %s  camera rig %s fov %.0f", frame,
            vec(actors[1].position), vec(actors[2].position), vec(actors[3].position), vec(ball.position),
            vec(CameraCtrlWrap.GetCameraContainerPosition()), CameraCtrlWrap.GetCameraFov()))
    end
end
