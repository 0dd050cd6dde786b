/*
 * Exposes recording and playback controls to Lua as a global table named PlaybackCenterWrap. Init
 * builds the table and stores eight C functions in it. Each function reads its arguments from the
 * Lua stack by position and forwards them to the PlaybackCenter singleton. It returns how many
 * values it pushed: one boolean for the queries, nothing for the commands.
 */
using System;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using ProtoCfg;
using ProtoCfg.ActionLayer.Data;
using ProtoCfg.ActionLayer.Match;
using ActionLayer;
using LuaInterface;
using AOT;
using PBActionLayer;

public class PlaybackCenterWrap
{
    private static LuaCoreLib.CFunction _m_IsPlaybackEnabled;
    private static LuaCoreLib.CFunction _m_InRecordMode;
    private static LuaCoreLib.CFunction _m_InPlaybackMode;
    private static LuaCoreLib.CFunction _m_StartRecording;
    private static LuaCoreLib.CFunction _m_StopRecording;
    private static LuaCoreLib.CFunction _m_StartPlayback;
    private static LuaCoreLib.CFunction _m_StartPlaybackClip;
    private static LuaCoreLib.CFunction _m_StartPlaybackMatchHighlights;

    /// <summary>
    /// Needs a valid Lua state. On return the stack is back at its entry depth, and the table can
    /// be reached only through the global name.
    /// </summary>
    public static void Init(IntPtr L)
    {
        LuaCoreLib.newtable(L);
        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(IsPlaybackEnabled));
        // setfield at index -2 stores the function just pushed into the table below it and pops
        // the function, leaving the table on top for the next pair.
        LuaCoreLib.setfield(L, -2, "IsPlaybackEnabled");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(InRecordMode));
        LuaCoreLib.setfield(L, -2, "InRecordMode");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(InPlaybackMode));
        LuaCoreLib.setfield(L, -2, "InPlaybackMode");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(StartRecording));
        LuaCoreLib.setfield(L, -2, "StartRecording");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(StopRecording));
        LuaCoreLib.setfield(L, -2, "StopRecording");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(StartPlayback));
        LuaCoreLib.setfield(L, -2, "StartPlayback");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(StartPlaybackClip));
        LuaCoreLib.setfield(L, -2, "StartPlaybackClip");

        LuaCoreLib.pushcfunction(L, new LuaCoreLib.CFunction(StartPlaybackMatchHighlights));
        LuaCoreLib.setfield(L, -2, "StartPlaybackMatchHighlights");

        LuaCoreLib.setglobal(L, "PlaybackCenterWrap");
    }

	/// <summary>
	/// The attribute lets the method be handed to native code as a callback on ahead-of-time
	/// compiled platforms such as IL2CPP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int IsPlaybackEnabled(IntPtr L)
	{
		bool isPlaybackEnabled = PlaybackCenter.GetInstance().IsPlaybackEnabled();
		LuaCoreLib.pushboolean(L, isPlaybackEnabled);
		// Returning 1 tells Lua that one result was pushed.
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int InRecordMode(IntPtr L)
    {
        bool inRecordMode = PlaybackCenter.GetInstance().InRecordMode();
        LuaCoreLib.pushboolean(L, inRecordMode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int InPlaybackMode(IntPtr L)
    {
        bool inPlaybackMode = PlaybackCenter.GetInstance().InPlaybackMode();
        LuaCoreLib.pushboolean(L, inPlaybackMode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int StartRecording(IntPtr L)
    {
        // Argument 1 is the first value the Lua caller passed; Lua numbers arrive as double and
        // are narrowed to float.
        float preTime = (float)LuaCoreLib.tonumber(L, 1);
        float postTime = (float)LuaCoreLib.tonumber(L, 2);
        PlaybackCenter.GetInstance().StartRecording(preTime, postTime);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int StopRecording(IntPtr L)
    {
        // The number is truncated toward zero (3.9 becomes 3) and then cast to the enum. There is
        // no range check, so an out-of-range value becomes an unnamed enum value.
        MatchEventType eventType = (MatchEventType)(int)LuaCoreLib.tonumber(L, 1);
        bool force = LuaCoreLib.toboolean(L, 2);
        PlaybackCenter.GetInstance().StopRecording(eventType, force);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int StartPlayback(IntPtr L)
    {
        // Takes no arguments; anything Lua passes is ignored.
        PlaybackCenter.GetInstance().StartPlayback();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int StartPlaybackClip(IntPtr L)
    {
        float playbackTime = (float)LuaCoreLib.tonumber(L, 1);
        PlaybackCenter.GetInstance().StartPlaybackClip(playbackTime);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int StartPlaybackMatchHighlights(IntPtr L)
    {
        // Truncated to int in the same way as the event type in StopRecording.
        int inOut = (int)LuaCoreLib.tonumber(L, 1);
        PlaybackCenter.GetInstance().StartPlaybackMatchHighlights(inOut);
        return 0;
    }
}
