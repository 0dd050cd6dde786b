/*
 * Mirrors part of UnityEngine.Time into Lua as the global table TimeWrap, with getter and setter
 * functions in place of properties. Init registers fifteen C functions. Getters push one number
 * and return 1; setters read argument 1, narrow it to float, assign it and return 0. Values are
 * read or written at call time, so Lua sees whatever Unity holds at that moment, and setters
 * change the game-wide setting.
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

public class TimeWrap
{
    private static LuaCoreLib.CFunction _m_GetDeltaTime;
    private static LuaCoreLib.CFunction _m_GetFixedDeltaTime;
    private static LuaCoreLib.CFunction _m_SetFixedDeltaTime;
    private static LuaCoreLib.CFunction _m_GetFixedTime;
    private static LuaCoreLib.CFunction _m_GetFrameCount;
    private static LuaCoreLib.CFunction _m_GetMaximumDeltaTime;
    private static LuaCoreLib.CFunction _m_SetMaximumDeltaTime;
    private static LuaCoreLib.CFunction _m_GetRealtimeSinceStartup;
    private static LuaCoreLib.CFunction _m_GetSmoothDeltaTime;
    private static LuaCoreLib.CFunction _m_GetTime;
    private static LuaCoreLib.CFunction _m_GetTimeScale;
    private static LuaCoreLib.CFunction _m_SetTimeScale;
    private static LuaCoreLib.CFunction _m_GetTimeSinceLevelLoad;
    private static LuaCoreLib.CFunction _m_GetUnscaledDeltaTime;
    private static LuaCoreLib.CFunction _m_GetUnscaledTime;

    public static void Init(IntPtr L)
    {
        // The table stays at the top of the stack while each setfield at -2 stores and pops the
        // function pushed just before it.
        LuaCoreLib.newtable(L);
        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetDeltaTime));
        LuaCoreLib.setfield(L, -2, "GetDeltaTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetFixedDeltaTime));
        LuaCoreLib.setfield(L, -2, "GetFixedDeltaTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(SetFixedDeltaTime));
        LuaCoreLib.setfield(L, -2, "SetFixedDeltaTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetFixedTime));
        LuaCoreLib.setfield(L, -2, "GetFixedTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetFrameCount));
        LuaCoreLib.setfield(L, -2, "GetFrameCount");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetMaximumDeltaTime));
        LuaCoreLib.setfield(L, -2, "GetMaximumDeltaTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(SetMaximumDeltaTime));
        LuaCoreLib.setfield(L, -2, "SetMaximumDeltaTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetRealtimeSinceStartup));
        LuaCoreLib.setfield(L, -2, "GetRealtimeSinceStartup");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetSmoothDeltaTime));
        LuaCoreLib.setfield(L, -2, "GetSmoothDeltaTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetTime));
        LuaCoreLib.setfield(L, -2, "GetTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetTimeScale));
        LuaCoreLib.setfield(L, -2, "GetTimeScale");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(SetTimeScale));
        LuaCoreLib.setfield(L, -2, "SetTimeScale");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetTimeSinceLevelLoad));
        LuaCoreLib.setfield(L, -2, "GetTimeSinceLevelLoad");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetUnscaledDeltaTime));
        LuaCoreLib.setfield(L, -2, "GetUnscaledDeltaTime");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(GetUnscaledTime));
        LuaCoreLib.setfield(L, -2, "GetUnscaledTime");

        LuaCoreLib.setglobal(L, "TimeWrap");
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetDeltaTime(IntPtr L)
    {
        // The float is widened to double, and the widening is exact, so any float rounding shows
        // up in Lua as extra digits.
        double deltaTime = Time.deltaTime;
        LuaCoreLib.pushnumber(L, deltaTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetFixedDeltaTime(IntPtr L)
    {
        double fixedDeltaTime = Time.fixedDeltaTime;
        LuaCoreLib.pushnumber(L, fixedDeltaTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetFixedDeltaTime(IntPtr L)
    {
        float fixedDeltaTime_value = (float)LuaCoreLib.tonumber(L, 1);
        // Changes the physics step for the whole game, not only for Lua callers; Unity uses the
        // new value for the following FixedUpdate calls.
        Time.fixedDeltaTime = fixedDeltaTime_value;
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetFixedTime(IntPtr L)
    {
        // Time at which the latest fixed update started; it advances in fixedDeltaTime steps.
        double fixedTime = Time.fixedTime;
        LuaCoreLib.pushnumber(L, fixedTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetFrameCount(IntPtr L)
    {
        // frameCount is an int pushed as a double, which holds every integer exactly up to 2^53,
        // so no count is rounded.
        double frameCount = Time.frameCount;
        LuaCoreLib.pushnumber(L, frameCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetMaximumDeltaTime(IntPtr L)
    {
        double maximumDeltaTime = Time.maximumDeltaTime;
        LuaCoreLib.pushnumber(L, maximumDeltaTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetMaximumDeltaTime(IntPtr L)
    {
        // A Lua value is rounded to float precision before Unity stores it, so reading it back may
        // differ slightly from what was set.
        float maximumDeltaTime_value = (float)LuaCoreLib.tonumber(L, 1);
        // Caps how much scaled time one frame may advance, which limits how many FixedUpdate steps
        // Unity runs to catch up after a long frame.
        Time.maximumDeltaTime = maximumDeltaTime_value;
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetRealtimeSinceStartup(IntPtr L)
    {
        // Real elapsed seconds, unaffected by Time.timeScale.
        double realtimeSinceStartup = Time.realtimeSinceStartup;
        LuaCoreLib.pushnumber(L, realtimeSinceStartup);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetSmoothDeltaTime(IntPtr L)
    {
        // A smoothed average of recent deltaTime values.
        double smoothDeltaTime = Time.smoothDeltaTime;
        LuaCoreLib.pushnumber(L, smoothDeltaTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetTime(IntPtr L)
    {
        // Scaled seconds since the game started; it slows down, speeds up or stops with timeScale.
        double time = Time.time;
        LuaCoreLib.pushnumber(L, time);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetTimeScale(IntPtr L)
    {
        double timeScale = Time.timeScale;
        LuaCoreLib.pushnumber(L, timeScale);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetTimeScale(IntPtr L)
    {
        float timeScale_value = (float)LuaCoreLib.tonumber(L, 1);
        // Setting 0 stops scaled time and FixedUpdate, and 2 runs them at double speed; the
        // unscaled values and realtimeSinceStartup keep running either way.
        Time.timeScale = timeScale_value;
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetTimeSinceLevelLoad(IntPtr L)
    {
        // Scaled time measured from the latest scene load.
        double timeSinceLevelLoad = Time.timeSinceLevelLoad;
        LuaCoreLib.pushnumber(L, timeSinceLevelLoad);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetUnscaledDeltaTime(IntPtr L)
    {
        // Frame delta that ignores timeScale, so it stays nonzero while timeScale is 0.
        double unscaledDeltaTime = Time.unscaledDeltaTime;
        LuaCoreLib.pushnumber(L, unscaledDeltaTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetUnscaledTime(IntPtr L)
    {
        // Seconds since startup, ignoring timeScale.
        double unscaledTime = Time.unscaledTime;
        LuaCoreLib.pushnumber(L, unscaledTime);
        return 1;
    }
}
