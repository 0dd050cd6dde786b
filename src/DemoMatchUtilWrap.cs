/*
 * Gives Lua scripts a global table named DemoMatchUtilWrap whose functions call the DemoMatchUtil
 * singleton. Two callbacks read start times and return them as Lua numbers. The third passes a
 * path and three timing values through to the singleton. Init must run on the Lua state first,
 * since scripts reach these only through the global it sets.
 */
using UnityEngine;
using AOT;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using ActionLayer;

public class DemoMatchUtilWrap
{
	static LuaCoreLib.CFunction getSceneStartTimeFunction;
	static LuaCoreLib.CFunction getSaveStartTimeFunction;
	static LuaCoreLib.CFunction loadUserGuideDataFunction;
	public DemoMatchUtilWrap()
	{
	}
	
	public static void Init(System.IntPtr L)
	{
		// The table stays at -2 after each pushcfunction, so every setfield adds one named entry
		// and pops the function.
		LuaCoreLib.newtable (L);
		
		LuaCoreLib.pushcfunction(L, GetSceneStartTime);
		LuaCoreLib.setfield(L, -2, "GetSceneStartTime");
		
		LuaCoreLib.pushcfunction(L, GetSaveStartTime);
		LuaCoreLib.setfield(L, -2, "GetSaveStartTime");
		
		LuaCoreLib.pushcfunction(L, LoadUserGuideData);
		LuaCoreLib.setfield(L, -2, "LoadUserGuideData");
		
		LuaCoreLib.setglobal(L, "DemoMatchUtilWrap");
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetSceneStartTime(System.IntPtr L) 
	{
		double value = DemoMatchUtil.GetInstance().GetSceneStartTime();
		// The value is pushed as a Lua number, and the return of 1 tells Lua that exactly one
		// result is on the stack.
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetSaveStartTime(System.IntPtr L) 
	{
		double value = DemoMatchUtil.GetInstance().GetSaveStartTime();
		// Same pattern as GetSceneStartTime: one number pushed, one result reported.
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int LoadUserGuideData(System.IntPtr L) 
	{
		// Arguments are positional: 1 delay, 2 path, 3 load start time, 4 in-game start time.
		// Scripts must pass them in this order. The three numbers are narrowed from double to
		// float.
		float delay = (float)LuaCoreLib.tonumber(L, 1);
		string path = LuaCoreLib.tostring(L, 2);
		float loadStartTime = (float)LuaCoreLib.tonumber(L, 3);
		float inGameStartTime = (float)LuaCoreLib.tonumber(L, 4);
		DemoMatchUtil.GetInstance().LoadUserGuideData(delay, path, loadStartTime, inGameStartTime);
		return 0;
	}
}
