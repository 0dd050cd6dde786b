-- Demo (tutorial) match, as the tutorial's UI would run it: the recorded kick-off, dribble and pass
-- (Resources/Demo/KickOffDribblePass) replayed from its first key frame (t=0.9) as match time 20.
-- Start: dotnet run --project example -- demo <frames> example/scripts/demo_match.lua
require "common"
DemoMatchUtilWrap.LoadUserGuideData(0, "Demo/KickOffDribblePass", 0.9, 20)

function OnFrame(frame)
    if frame % 30 == 0 then
        local ball = BallActionExecutorWrap.GetBallPosition()
        local p10, p11 = GameHubWrap.GetPlayerPosition(9), GameHubWrap.GetPlayerPosition(10)
        print(string.format("demo: t=%.2f scene start %.2f ball (%.2f, %.2f) player10 (%.2f, %.2f) player11 (%.2f, %.2f)",
            TimeLineWrap.TLTime(), DemoMatchUtilWrap.GetSceneStartTime(), ball.x, ball.z, p10.x, p10.z, p11.x, p11.z))
    end
end
