/*
 * Registers two dead-ball-time operations with Lua as a global table named
 * DeadBallTimeManagerWrap. Init must run on a Lua state before scripts can call them. Each
 * callback reads its arguments by stack position and forwards them to the DeadBallTimeManager
 * singleton.
 */
using UnityEngine;
using AOT;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using ActionLayer;

public class DeadBallTimeManagerWrap
{
	static LuaCoreLib.CFunction addSceneFunction;
	static LuaCoreLib.CFunction restoreNormalMatchInSecondsFunction;
	public DeadBallTimeManagerWrap()
	{
	}
	
	public static void Init(System.IntPtr L)
	{
		// Each pushcfunction leaves the function on top, so the new table sits at -2 when setfield
		// stores and pops it.
		LuaCoreLib.newtable (L);
		
		LuaCoreLib.pushcfunction(L, AddScene);
		LuaCoreLib.setfield(L, -2, "AddScene");
		
		LuaCoreLib.pushcfunction(L, RestoreNormalMatchInSeconds);
		LuaCoreLib.setfield(L, -2, "RestoreNormalMatchInSeconds");
		
		LuaCoreLib.setglobal(L, "DeadBallTimeManagerWrap");
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int AddScene(System.IntPtr L) 
	{
		ActionLayer.DeadBallTimeScene scene = DeadBallTimeSceneExtension.PopFromLua(L, 1);
		// The second Lua argument arrives as a double and is narrowed to float. A return of 0
		// tells Lua nothing was pushed.
		float time = (float)LuaCoreLib.tonumber(L, 2);
		ActionLayer.DeadBallTimeManager.GetInstance().AddScene(scene, time);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int RestoreNormalMatchInSeconds(System.IntPtr L) 
	{
		// The only argument is positional (index 1) and is narrowed from double to float before
		// forwarding.
		float seconds = (float)LuaCoreLib.tonumber(L, 1);
		ActionLayer.DeadBallTimeManager.GetInstance().RestoreNormalMatchInSeconds(seconds);
		return 0;
	}
}
