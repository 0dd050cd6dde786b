/*
 * Exposes the GameHub singleton to Lua scripts as a global table of native callbacks covering
 * match flow, player queries, head IK and upper-body actions, manual operation and playback. Init
 * builds the table and must run on a Lua state before any script calls GameHubWrap functions. Each
 * callback reads its arguments by stack position, converts them from Lua values to C# types,
 * forwards them to GameHub.GetInstance(), and pushes at most one result. The wrapper holds no
 * state of its own; everything it reads or changes lives in GameHub.
 */
using System;
using AOT;
using Valvalor.LuaLib;
using ActionLayer;
using UnityEngine;

public class GameHubWrap
{
    /// <summary>
    /// Builds the table on the stack, adds each callback as a named field, then pops the table into
    /// the global GameHubWrap; each Lua field name is the same as the C# method it stores.
    /// </summary>
    static public void Init(IntPtr L)
    {
        // The new table sits at the top of the stack, so after each pushcfunction it is at index
        // -2, which every setfield below relies on.
        LuaCoreLib.newtable(L);

        LuaCoreLib.pushcfunction(L, MatchOpening);
        // setfield pops the function it stores and leaves only the table on the stack; any added
        // entry must keep this push-then-setfield pairing, or -2 would point at the wrong slot.
        LuaCoreLib.setfield(L, -2, "MatchOpening");

        LuaCoreLib.pushcfunction(L, DoMatchStart);
        LuaCoreLib.setfield(L, -2, "DoMatchStart");

        LuaCoreLib.pushcfunction(L, HandleMatchEvent);
        LuaCoreLib.setfield(L, -2, "HandleMatchEvent");

        LuaCoreLib.pushcfunction(L, SetSkipSignal);
        LuaCoreLib.setfield(L, -2, "SetSkipSignal");

        LuaCoreLib.pushcfunction(L, GetPlayerPosition);
        LuaCoreLib.setfield(L, -2, "GetPlayerPosition");

        LuaCoreLib.pushcfunction(L, GetPlayerForward);
        LuaCoreLib.setfield(L, -2, "GetPlayerForward");

        LuaCoreLib.pushcfunction(L, GetPlayerRotationAngle);
        LuaCoreLib.setfield(L, -2, "GetPlayerRotationAngle");

        LuaCoreLib.pushcfunction(L, GetAthleteId);
        LuaCoreLib.setfield(L, -2, "GetAthleteId");

        LuaCoreLib.pushcfunction(L, IsFromLeftToRight);
        LuaCoreLib.setfield(L, -2, "IsFromLeftToRight");

        LuaCoreLib.pushcfunction(L, GetShooter);
        LuaCoreLib.setfield(L, -2, "GetShooter");

        LuaCoreLib.pushcfunction(L, SetShooter);
        LuaCoreLib.setfield(L, -2, "SetShooter");

        LuaCoreLib.pushcfunction(L, SetFingerTestActive);
        LuaCoreLib.setfield(L, -2, "SetFingerTestActive");

        LuaCoreLib.pushcfunction(L, FingerTestRemovePath);
        LuaCoreLib.setfield(L, -2, "FingerTestRemovePath");

        LuaCoreLib.pushcfunction(L, HasCurrentIKAction);
        LuaCoreLib.setfield(L, -2, "HasCurrentIKAction");

        LuaCoreLib.pushcfunction(L, GetCurrentIKAction);
        LuaCoreLib.setfield(L, -2, "GetCurrentIKAction");

        LuaCoreLib.pushcfunction(L, AddIKAction);
        LuaCoreLib.setfield(L, -2, "AddIKAction");

        LuaCoreLib.pushcfunction(L, ClearAllIKActions);
        LuaCoreLib.setfield(L, -2, "ClearAllIKActions");

        LuaCoreLib.pushcfunction(L, AddUpperBodyLayerAction);
        LuaCoreLib.setfield(L, -2, "AddUpperBodyLayerAction");

        LuaCoreLib.pushcfunction(L, StopUpperBodyLayerAction);
        LuaCoreLib.setfield(L, -2, "StopUpperBodyLayerAction");

        LuaCoreLib.pushcfunction(L, IsDoingUpperBodyAction);
        LuaCoreLib.setfield(L, -2, "IsDoingUpperBodyAction");

        LuaCoreLib.pushcfunction(L, ResetBlendTreeHandler);
        LuaCoreLib.setfield(L, -2, "ResetBlendTreeHandler");

        LuaCoreLib.pushcfunction(L, PeekBallHandlerOnNormalPlayOn);
        LuaCoreLib.setfield(L, -2, "PeekBallHandlerOnNormalPlayOn");

        LuaCoreLib.pushcfunction(L, PeekResetPositionOnNormalPlayOn);
        LuaCoreLib.setfield(L, -2, "PeekResetPositionOnNormalPlayOn");

        LuaCoreLib.pushcfunction(L, PeekBallResetPositionOnNormalPlayOn);
        LuaCoreLib.setfield(L, -2, "PeekBallResetPositionOnNormalPlayOn");

        LuaCoreLib.pushcfunction(L, PeekNextAction);
        LuaCoreLib.setfield(L, -2, "PeekNextAction");

        LuaCoreLib.pushcfunction(L, OnManualOperateFingerUp);
        LuaCoreLib.setfield(L, -2, "OnManualOperateFingerUp");

        LuaCoreLib.pushcfunction(L, AutoManualOperate);
        LuaCoreLib.setfield(L, -2, "AutoManualOperate");

        LuaCoreLib.pushcfunction(L, CleanManualOperate);
        LuaCoreLib.setfield(L, -2, "CleanManualOperate");

        LuaCoreLib.pushcfunction(L, StopPlayback);
        LuaCoreLib.setfield(L, -2, "StopPlayback");

        // Pops the finished table and binds it to the global name, so the stack ends as it was
        // before Init; calling Init again replaces the global with a fresh table.
        LuaCoreLib.setglobal(L, "GameHubWrap");
    }

    /// <summary>
    /// Marks the static method so it can be handed to native Lua code as a callback under
    /// ahead-of-time compilation; every callback here has the CFunction shape, taking the state and
    /// returning its result count.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int MatchOpening(IntPtr L)
    {
        GameHub.GetInstance().MatchOpening();
        // Returning 0 tells Lua the call produced no results, so a script that reads one gets nil.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int DoMatchStart(IntPtr L)
    {
        GameHub.GetInstance().DoMatchStart();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int HandleMatchEvent(IntPtr L)
    {
        // The key frame is read from the first argument and the event type from the second, so
        // scripts must pass them in this order.
        MatchKeyFrame p1 = MatchKeyFrameExtension.PopFromLua(L, 1);
        // The Lua number is truncated to an int before the enum cast, so 3.7 becomes event value
        // 3; C# accepts int values that name no enum member without error.
        MatchEventType p2 = (MatchEventType)(int)LuaCoreLib.tonumber(L, 2);

        GameHub.GetInstance().HandleMatchEvent(p1, p2);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int SetSkipSignal(IntPtr L)
    {
        // Lua numbers arrive as double and are narrowed to float here, which can drop precision.
        float p1 = (float)LuaCoreLib.tonumber(L, 1);

        GameHub.GetInstance().SetSkipSignal(p1);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int GetPlayerPosition(IntPtr L)
    {
        // Player indices are truncated toward zero, so a script passing 1.9 or -0.5 queries index
        // 1 or 0.
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        Vector3 r1 = GameHub.GetInstance().GetPlayerPosition(p1);
        // The return of 1 below assumes this push leaves exactly one value on top of the stack for
        // Lua to take as the result.
        r1.PushToLua(L);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int GetPlayerForward(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        Vector3 r1 = GameHub.GetInstance().GetPlayerForward(p1);
        r1.PushToLua(L);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int GetPlayerRotationAngle(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        double r1 = GameHub.GetInstance().GetPlayerRotationAngle(p1);
        LuaCoreLib.pushnumber(L, r1);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int GetAthleteId(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        // Held as double because pushnumber takes a double; scripts receive a plain Lua number.
        double r1 = GameHub.GetInstance().GetAthleteId(p1);
        LuaCoreLib.pushnumber(L, r1);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int IsFromLeftToRight(IntPtr L)
    {
        // Takes no arguments, so anything a script passes is ignored; the bool comes back as a Lua
        // boolean result.
        bool r1 = GameHub.GetInstance().IsFromLeftToRight();
        LuaCoreLib.pushboolean(L, r1);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int GetShooter(IntPtr L)
    {
        double r1 = GameHub.GetInstance().GetShooter();
        LuaCoreLib.pushnumber(L, r1);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int SetShooter(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        GameHub.GetInstance().SetShooter(p1);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int SetFingerTestActive(IntPtr L)
    {
        // Read with toboolean rather than tonumber, so the script passes a boolean flag here.
        bool p1 = LuaCoreLib.toboolean(L, 1);

        GameHub.GetInstance().SetFingerTestActive(p1);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int FingerTestRemovePath(IntPtr L)
    {
        GameHub.GetInstance().FingerTestRemovePath();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int HasCurrentIKAction(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        bool r1 = GameHub.GetInstance().HasCurrentIKAction(p1);
        LuaCoreLib.pushboolean(L, r1);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int GetCurrentIKAction(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        HeadIKAction r1 = GameHub.GetInstance().GetCurrentIKAction(p1);
        r1.PushToLua(L);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int AddIKAction(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);
        // The action is read from the second argument while the player index comes from the first;
        // PopFromLua reads the C# HeadIKAction from that stack slot.
        HeadIKAction p2 = HeadIKActionExtension.PopFromLua(L, 2);

        GameHub.GetInstance().AddIKAction(p1, p2);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int ClearAllIKActions(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        GameHub.GetInstance().ClearAllIKActions(p1);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int AddUpperBodyLayerAction(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);
        // Same layout as AddIKAction: player index first, action value second.
        UpperBodyLayerAction p2 = UpperBodyLayerActionExtension.PopFromLua(L, 2);

        GameHub.GetInstance().AddUpperBodyLayerAction(p1, p2);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int StopUpperBodyLayerAction(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        GameHub.GetInstance().StopUpperBodyLayerAction(p1);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int IsDoingUpperBodyAction(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        bool r1 = GameHub.GetInstance().IsDoingUpperBodyAction(p1);
        LuaCoreLib.pushboolean(L, r1);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int ResetBlendTreeHandler(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        GameHub.GetInstance().ResetBlendTreeHandler(p1);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int PeekBallHandlerOnNormalPlayOn(IntPtr L)
    {
        // No argument is needed; the result goes back as a Lua number.
        double r1 = GameHub.GetInstance().PeekBallHandlerOnNormalPlayOn();
        LuaCoreLib.pushnumber(L, r1);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int PeekResetPositionOnNormalPlayOn(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        Vector3 r1 = GameHub.GetInstance().PeekResetPositionOnNormalPlayOn(p1);
        r1.PushToLua(L);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int PeekBallResetPositionOnNormalPlayOn(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        Vector3 r1 = GameHub.GetInstance().PeekBallResetPositionOnNormalPlayOn(p1);
        r1.PushToLua(L);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int PeekNextAction(IntPtr L)
    {
        int p1 = (int)LuaCoreLib.tonumber(L, 1);

        // Fully qualified because the imported System namespace also has an Action type, and a
        // bare Action would be ambiguous with ActionLayer.Action.
        ActionLayer.Action r1 = GameHub.GetInstance().PeekNextAction(p1);
        r1.PushToLua(L);

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int OnManualOperateFingerUp(IntPtr L)
    {
        // The operation type comes first and is truncated to int before the enum cast; the second
        // argument is a truncated int.
        ManualOperateType p1 = (ManualOperateType)(int)LuaCoreLib.tonumber(L, 1);
        int p2 = (int)LuaCoreLib.tonumber(L, 2);

        GameHub.GetInstance().OnManualOperateFingerUp(p1, p2);

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int AutoManualOperate(IntPtr L)
    {
        GameHub.GetInstance().AutoManualOperate();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int CleanManualOperate(IntPtr L)
    {
        GameHub.GetInstance().CleanManualOperate();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static public int StopPlayback(IntPtr L)
    {
        // The first argument is narrowed from double to float and the second is read as a boolean;
        // both go to StopPlayback in that order.
        float p1 = (float)LuaCoreLib.tonumber(L, 1);
        bool p2 = LuaCoreLib.toboolean(L, 2);

        GameHub.GetInstance().StopPlayback(p1, p2);

        return 0;
    }
}
