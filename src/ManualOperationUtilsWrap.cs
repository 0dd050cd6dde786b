/*
 * Publishes two ManualOperationUtils calls to Lua as the global table ManualOperationUtilsWrap,
 * built in Init the same way as GameHubWrap; each callback converts its positional arguments and
 * forwards them to the singleton, returning no results.
 */
using System;
using AOT;
using Valvalor.LuaLib;
using UnityEngine;

public class ManualOperationUtilsWrap
{
	static public void Init(IntPtr L)
	{
		LuaCoreLib.newtable(L);

		LuaCoreLib.pushcfunction(L, AdjustPlayerColor);
		LuaCoreLib.setfield(L, -2, "AdjustPlayerColor");

		LuaCoreLib.pushcfunction(L, ResetPlayerMaterialColor);
		LuaCoreLib.setfield(L, -2, "ResetPlayerMaterialColor");

		LuaCoreLib.setglobal(L, "ManualOperationUtilsWrap");
	}
	
	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	static public int AdjustPlayerColor(IntPtr L)
	{
		int p1 = (int)LuaCoreLib.tonumber(L, 1);
		// The player index is truncated to int; the second argument narrows from double to float.
		float p2 = (float)LuaCoreLib.tonumber(L, 2);

		ManualOperationUtils.GetInstance().AdjustPlayerColor(p1, p2);

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	static public int ResetPlayerMaterialColor(IntPtr L)
	{
		ManualOperationUtils.GetInstance().ResetPlayerMaterialColor();
		return 0;
	}
}
