/*
 * Forwards player events to Lua on UnityLua.GlobalLua.L: Init requires
 * coregame.bridge.PlayerUpperBodyUtilsBridge, and each other method calls a
 * PlayerUpperBodyUtilsBridge_ function. Each one records the stack height, pushes its arguments,
 * calls through ErrHandledPCall and pops anything left above the starting height. Start and
 * Destroy pass nothing. OnNewActionStart, OnFirstTouchBall, OnLastTouchBall and
 * OnManualOperateStart each pass an id followed by an Action, and no method returns a value to C#.
 */
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using Valvalor.UnityFramework;
using Valvalor.UnityLuaBinding;
using System;
using ActionLayer;
using Action = ActionLayer.Action;

public class PlayerUpperBodyUtilsLuaBridge
{
	private static byte[] _Start = LuaLibEx.ASCIIEncode("PlayerUpperBodyUtilsBridge_Start");

	private static byte[] _Destroy = LuaLibEx.ASCIIEncode("PlayerUpperBodyUtilsBridge_Destroy");

	private static byte[] _OnNewActionStart = LuaLibEx.ASCIIEncode("PlayerUpperBodyUtilsBridge_OnNewActionStart");

	private static byte[] _OnFirstTouchBall = LuaLibEx.ASCIIEncode("PlayerUpperBodyUtilsBridge_OnFirstTouchBall");

	private static byte[] _OnLastTouchBall = LuaLibEx.ASCIIEncode("PlayerUpperBodyUtilsBridge_OnLastTouchBall");

	private static byte[] _OnManualOperateStart = LuaLibEx.ASCIIEncode("PlayerUpperBodyUtilsBridge_OnManualOperateStart");

	private static byte[] _OnManualOperateChoice = LuaLibEx.ASCIIEncode("PlayerUpperBodyUtilsBridge_OnManualOperateChoice");

	public static void Init()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		LuaCoreLib.getglobal(l, "require");
		LuaFuncHelper.PushArgsAndCallRaw(l, "coregame.bridge.PlayerUpperBodyUtilsBridge");

	}

	public static void Start()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _Start);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void Destroy()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _Destroy);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnNewActionStart(int id, Action action)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnNewActionStart);

		// The id goes first as a number and the action second, so the 2 below treats
		// Action.PushToLua as adding one stack slot.
		LuaCoreLib.pushnumber(l, id);
		action.PushToLua(l);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 2);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnFirstTouchBall(int id, Action action)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnFirstTouchBall);

		LuaCoreLib.pushnumber(l, id);
		action.PushToLua(l);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 2);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	/// <summary>
	/// Differs from OnFirstTouchBall only in the Lua function name it calls.
	/// </summary>
	public static void OnLastTouchBall(int id, Action action)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnLastTouchBall);

		LuaCoreLib.pushnumber(l, id);
		action.PushToLua(l);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 2);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnManualOperateStart(int id, Action action)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnManualOperateStart);

		LuaCoreLib.pushnumber(l, id);
		action.PushToLua(l);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 2);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	/// <summary>
	/// Argument order is reversed from the other methods here: the enum comes first, cast to its
	/// integer value, then the id.
	/// </summary>
	public static void OnManualOperateChoice(ManualOperateType manualOperateType, int id)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnManualOperateChoice);

		LuaCoreLib.pushnumber(l, (int)manualOperateType);
		LuaCoreLib.pushnumber(l, id);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 2);

		// Same cleanup as the other methods: only a stack taller than its starting height is
		// trimmed back.
		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}
}
