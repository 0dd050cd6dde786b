-- Input exchange, as the match UI hands the player's choices to the simulation through
-- EmulatorInputWrap: tactics and formation before the kick-off (the core game takes each at its next
-- step and clears its flag), a shot and a manual choice, each read back as set.
-- InputLog.wrong lists what read back otherwise; InputLog.taken[name] is the frame the core game took it.
require "common"
InputLog = { wrong = {}, taken = {} }

local sets = {
    { "TacticsJson", '{"attackEmphasis": 2, "passTatic": 1}' },
    { "ShootTargetPositionX", -1.25 }, { "ShootTargetPositionY", 55 }, { "ShootTargetPositionHeight", 1.75 },
    { "ShootControlPointX", 3.5 }, { "ShootControlPointY", 40 }, { "FlyDuration", 0.75 },
    { "IsShootHigh", true }, { "IsTouchShoot", true },
    { "ManualOperateType", 1 }, { "ManualOperateTargetOnfieldId", 10 }, { "ManualOperateDirectionIndex", 3 },
    { "IsTacticsChanged", true }, { "FormationJson", '{"formationId": 433}', "GetFormatonJson" }, { "IsFormationChanged", true },
}
for _, set in ipairs(sets) do
    local name, value = set[1], set[2]
    EmulatorInputWrap["Set" .. name](value)
    local got = EmulatorInputWrap[set[3] or "Get" .. name]()
    if got ~= value then
        InputLog.wrong[#InputLog.wrong + 1] = name
    end
    print(string.format("input: %s set %s, reads %s", name, tostring(value), tostring(got)))
end

function OnFrame(frame)
    for _, name in ipairs({ "Tactics", "Formation" }) do
        if not InputLog.taken[name] and not EmulatorInputWrap["GetIs" .. name .. "Changed"]() then
            InputLog.taken[name] = frame
            print(string.format("input: %s taken by the core game by frame %d", name, frame))
        end
    end
end
