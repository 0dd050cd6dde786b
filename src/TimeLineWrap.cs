/*
 * Publishes match timeline controls to Lua as the global table TimeLineWrap. Init registers ten C
 * functions, and each one forwards to the TimeLine singleton. Queries push one number or boolean
 * and return 1; commands push nothing. Arguments are read by stack position, and the freeze call
 * picks its overload from the argument count.
 */
using System;
using UnityEngine;
using Vectrosity;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using ProtoCfg;
using ProtoCfg.ActionLayer.Data;
using ProtoCfg.ActionLayer.Match;
using ActionLayer;
using LuaInterface;
using AOT;
using PBActionLayer;
using Scene;

public class TimeLineWrap
{
    private static LuaCoreLib.CFunction _m_TLFreeze;
    private static LuaCoreLib.CFunction _m_TLUnfreeze;
    private static LuaCoreLib.CFunction _m_TLEnd;
    private static LuaCoreLib.CFunction _m_TLTime;
    private static LuaCoreLib.CFunction _m_TLMatchTime;
    private static LuaCoreLib.CFunction _m_TLDeltaTime;
    private static LuaCoreLib.CFunction _m_StartFastForward;
    private static LuaCoreLib.CFunction _m_StopFastForward;
    private static LuaCoreLib.CFunction _m_IsInFastForward;
    private static LuaCoreLib.CFunction _m_GetTimeScaleMultiple;

    /// <summary>
    /// Each setfield at -2 stores and pops the function just pushed, so the new table stays on top
    /// until setglobal pops it into the global name.
    /// </summary>
    public static void Init(IntPtr L)
    {
        LuaCoreLib.newtable(L);
        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(TLFreeze));
        LuaCoreLib.setfield(L, -2, "TLFreeze");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(TLUnfreeze));
        LuaCoreLib.setfield(L, -2, "TLUnfreeze");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(TLEnd));
        LuaCoreLib.setfield(L, -2, "TLEnd");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(TLTime));
        LuaCoreLib.setfield(L, -2, "TLTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(TLMatchTime));
        LuaCoreLib.setfield(L, -2, "TLMatchTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(TLDeltaTime));
        LuaCoreLib.setfield(L, -2, "TLDeltaTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(StartFastForward));
        LuaCoreLib.setfield(L, -2, "StartFastForward");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(StopFastForward));
        LuaCoreLib.setfield(L, -2, "StopFastForward");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(IsInFastForward));
        LuaCoreLib.setfield(L, -2, "IsInFastForward");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetTimeScaleMultiple));
        LuaCoreLib.setfield(L, -2, "GetTimeScaleMultiple");

        LuaCoreLib.setglobal(L, "TimeLineWrap");
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int TLFreeze(IntPtr L)
    {
        // gettop gives how many arguments Lua passed, and that count picks the overload. Zero
        // calls the parameterless freeze; any other count uses argument 1 as the freeze time.
        // Example: TimeLineWrap.TLFreeze(1.5) calls TLFreeze(1.5f), and extra arguments after the
        // first are ignored.
        int numargs = LuaCoreLib.gettop(L);
        if (numargs == 0)
        {
            TimeLine.GetInstance().TLFreeze();
        }
        else
        {
            float freezeTime = (float)LuaCoreLib.tonumber(L, 1);
            TimeLine.GetInstance().TLFreeze(freezeTime);
        }
        // Commands push nothing, so they return 0.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int TLUnfreeze(IntPtr L)
    {
        TimeLine.GetInstance().TLUnfreeze();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int TLEnd(IntPtr L)
    {
        TimeLine.GetInstance().TLEnd();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int TLTime(IntPtr L)
    {
        double tlTime = TimeLine.GetInstance().TLTime();
        LuaCoreLib.pushnumber(L, tlTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int TLMatchTime(IntPtr L)
    {
        // This is the same match time that AthleteEventConsumer compares event timestamps against.
        double tlMatchTime = TimeLine.GetInstance().TLMatchTime();
        LuaCoreLib.pushnumber(L, tlMatchTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int TLDeltaTime(IntPtr L)
    {
        double tlDeltaTime = TimeLine.GetInstance().TLDeltaTime();
        LuaCoreLib.pushnumber(L, tlDeltaTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int StartFastForward(IntPtr L)
    {
        // The multiple arrives as a Lua double and is narrowed to float. It is passed on as given,
        // with no check for zero or negative values.
        float timeScaleMultiple = (float)LuaCoreLib.tonumber(L, 1);
        TimeLine.GetInstance().StartFastForward(timeScaleMultiple);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int StopFastForward(IntPtr L)
    {
        TimeLine.GetInstance().StopFastForward();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int IsInFastForward(IntPtr L)
    {
        // Pushes one boolean, so the function returns 1.
        bool isInFastForward = TimeLine.GetInstance().IsInFastForward();
        LuaCoreLib.pushboolean(L, isInFastForward);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetTimeScaleMultiple(IntPtr L)
    {
        double timeScaleMultiple = TimeLine.GetInstance().GetTimeScaleMultiple();
        LuaCoreLib.pushnumber(L, timeScaleMultiple);
        return 1;
    }
}
