/*
 * Asks Lua for a device level string: Init requires coregame.bridge.MatchUtilsBridge, and
 * GetDeviceLevel calls MatchUtilsBridge_GetDeviceLevel with no arguments and returns the value on
 * top of the stack.
 */
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using Valvalor.UnityFramework;
using Valvalor.UnityLuaBinding;
using System;

public class MatchUtilsLuaBridge
{
	private static byte[] _GetDeviceLevel = LuaLibEx.ASCIIEncode("MatchUtilsBridge_GetDeviceLevel");

	public static void Init()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		LuaCoreLib.getglobal(l, "require");
		LuaFuncHelper.PushArgsAndCallRaw(l, "coregame.bridge.MatchUtilsBridge");

	}

	public static string GetDeviceLevel()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _GetDeviceLevel);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		// The top slot is read before the cleanup pop, because popping first would discard it.
		string ret = LuaCoreLib.tostring(l, -1);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);

		return ret;
	}
}
