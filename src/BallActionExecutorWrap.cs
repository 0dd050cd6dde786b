/*
 * Exposes some ball-control methods of BallActionExecutor to Lua as one global table named
 * BallActionExecutorWrap. Init builds the table and binds each name to a static wrapper method.
 * When Lua calls a name, the wrapper reads its arguments from the Lua stack by position and
 * converts each one to a float, bool or Vector3. It then forwards them to the object returned by
 * BallActionExecutor.GetInstance() and returns how many values it pushed back. Init must run on a
 * Lua state before any Lua code there can reach these names.
 */
using System;
using AOT;
using Valvalor.LuaLib;
using ActionLayer;
using UnityEngine;

public class BallActionExecutorWrap
{
    #region BallActionExecutor的公共函数
    public static void Init(IntPtr L)
    {
        // Each pushcfunction puts the function above the new table, so index -2 refers to the
        // table. Each setfield then pops the function, which leaves the table at -2 again for the
        // next pair. Since setglobal pops the table, the stack ends as it was when Init began.
        LuaCoreLib.newtable(L);
        LuaCoreLib.pushcfunction(L, Wrap_SetRotationAxisAndAngle);
        LuaCoreLib.setfield(L, -2, "SetRotationAxisAndAngle");
		LuaCoreLib.pushcfunction(L, Wrap_SetDribbleHoriziontalAccleration);
		LuaCoreLib.setfield(L, -2, "SetDribbleHoriziontalAccleration");
		LuaCoreLib.pushcfunction(L, Wrap_SetVerticalInitialSpeed);
		LuaCoreLib.setfield(L, -2, "SetVerticalInitialSpeed");
		LuaCoreLib.pushcfunction(L, Wrap_SetBezierPoint);
		LuaCoreLib.setfield(L, -2, "SetBezierPoint");
		LuaCoreLib.pushcfunction(L, Wrap_SetBounceParams);
		LuaCoreLib.setfield(L, -2, "SetBounceParams");
		LuaCoreLib.pushcfunction(L, Wrap_GetBallPosition);
		LuaCoreLib.setfield(L, -2, "GetBallPosition");
		LuaCoreLib.pushcfunction(L, Wrap_GetBallForward);
		LuaCoreLib.setfield(L, -2, "GetBallForward");
		LuaCoreLib.pushcfunction(L, Wrap_InvokeFreeFly);
		LuaCoreLib.setfield(L, -2, "InvokeFreeFly");
		LuaCoreLib.pushcfunction(L, Wrap_OnFreeFlyBounceOnGround);
		LuaCoreLib.setfield(L, -2, "OnFreeFlyBounceOnGround");
		LuaCoreLib.pushcfunction(L, Wrap_OnFreeFlyCollision);
		LuaCoreLib.setfield(L, -2, "OnFreeFlyCollision");
        LuaCoreLib.setglobal(L, "BallActionExecutorWrap");
    }

	/// <summary>
	/// Keeping each delegate in a static field means the same instance stays reachable for as long
	/// as the class is loaded, not just while Init runs.
	/// </summary>
	static LuaCoreLib.CFunction Wrap_SetRotationAxisAndAngle = new LuaCoreLib.CFunction(SetRotationAxisAndAngle);

	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int SetRotationAxisAndAngle(IntPtr L)
	{
		
		// Arguments are read by absolute stack index, so Lua must pass the vector first and the
		// number second.
		Vector3 arg0 = Vector3Extension.PopFromLua(L, 1);
		// The Lua number is narrowed to float before the call.
		float arg1 = (float)LuaCoreLib.tonumber(L, 2);
		
		BallActionExecutor.GetInstance().SetRotationAxisAndAngle(arg0, arg1);
		
		// A return value of 0 tells Lua that this call yields no results.
		return 0;
	}
	static LuaCoreLib.CFunction Wrap_SetDribbleHoriziontalAccleration = new LuaCoreLib.CFunction(SetDribbleHoriziontalAccleration);

	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int SetDribbleHoriziontalAccleration(IntPtr L)
	{

		float arg0 = (float)LuaCoreLib.tonumber(L, 1);

		BallActionExecutor.GetInstance().SetDribbleHoriziontalAccleration(arg0);

		return 0;
	}

	static LuaCoreLib.CFunction Wrap_SetVerticalInitialSpeed = new LuaCoreLib.CFunction(SetVerticalInitialSpeed);

	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int SetVerticalInitialSpeed(IntPtr L)
	{

		// Both numbers are read in order from positions 1 and 2 and passed on in that same order.
		float arg0 = (float)LuaCoreLib.tonumber(L, 1);
		float arg1 = (float)LuaCoreLib.tonumber(L, 2);

		BallActionExecutor.GetInstance().SetVerticalInitialSpeed(arg0, arg1);

		return 0;
	}

	static LuaCoreLib.CFunction Wrap_SetBezierPoint = new LuaCoreLib.CFunction(SetBezierPoint);

	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int SetBezierPoint(IntPtr L)
	{

		// The two vectors at positions 1 and 2 keep their order when forwarded.
		Vector3 arg0 = Vector3Extension.PopFromLua(L, 1);
		Vector3 arg1 = Vector3Extension.PopFromLua(L, 2);

		BallActionExecutor.GetInstance().SetBezierPoint(arg0, arg1);

		return 0;
	}

	static LuaCoreLib.CFunction Wrap_SetBounceParams = new LuaCoreLib.CFunction(SetBounceParams);

	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int SetBounceParams(IntPtr L)
	{

		// The five numbers are taken from positions 1 to 5 and passed through in that order, so
		// Lua callers must match the executor's parameter order.
		float arg0 = (float)LuaCoreLib.tonumber(L, 1);
		float arg1 = (float)LuaCoreLib.tonumber(L, 2);
		float arg2 = (float)LuaCoreLib.tonumber(L, 3);
		float arg3 = (float)LuaCoreLib.tonumber(L, 4);
		float arg4 = (float)LuaCoreLib.tonumber(L, 5);

		BallActionExecutor.GetInstance().SetBounceParams(arg0, arg1, arg2, arg3, arg4);

		return 0;
	}

	static LuaCoreLib.CFunction Wrap_GetBallPosition = new LuaCoreLib.CFunction(GetBallPosition);

	/// <summary>
	/// 取得足球的位置
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int GetBallPosition(IntPtr L)
	{
		// The Vector3 is pushed as one Lua value, and returning 1 tells Lua to take that single
		// value as the call's result.
		Vector3 ret = BallActionExecutor.GetInstance().GetBallPosition();
		Vector3Extension.PushToLua(ret, L);
		return 1;
	}

	static LuaCoreLib.CFunction Wrap_GetBallForward = new LuaCoreLib.CFunction(GetBallForward);

	/// <summary>
	/// 取得足球的前向
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int GetBallForward(IntPtr L)
	{
		// This works the same way as GetBallPosition: one pushed value and a return of 1.
		Vector3 ret = BallActionExecutor.GetInstance().GetBallForward();
		Vector3Extension.PushToLua(ret, L);
		return 1;
	}

	static LuaCoreLib.CFunction Wrap_InvokeFreeFly = new LuaCoreLib.CFunction(InvokeFreeFly);

	/// <summary>
	/// 开始自由飞行
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int InvokeFreeFly(IntPtr L)
	{
		Vector3 arg0 = Vector3Extension.PopFromLua(L, 1);
		// Position 2 is read as a boolean rather than a number.
		bool arg1 = LuaCoreLib.toboolean(L, 2);

		BallActionExecutor.GetInstance().InvokeFreeFly(arg0, arg1);
		return 0;
	}

	static LuaCoreLib.CFunction Wrap_OnFreeFlyBounceOnGround = new LuaCoreLib.CFunction(OnFreeFlyBounceOnGround);

	/// <summary>
	/// 自由飞行时落地弹起
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int OnFreeFlyBounceOnGround(IntPtr L)
	{
		// The arguments are laid out as number, vector, number at positions 1 to 3, the same
		// layout OnFreeFlyCollision uses.
		float arg0 = (float)LuaCoreLib.tonumber(L, 1);
		Vector3 arg1 = Vector3Extension.PopFromLua(L, 2);
		float arg2 = (float)LuaCoreLib.tonumber(L, 3);

		BallActionExecutor.GetInstance().OnFreeFlyBounceOnGround(arg0, arg1, arg2);
		return 0;
	}

	static LuaCoreLib.CFunction Wrap_OnFreeFlyCollision = new LuaCoreLib.CFunction(OnFreeFlyCollision);

	/// <summary>
	/// 自由飞行时发生碰撞
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
	public static int OnFreeFlyCollision(IntPtr L)
	{
		// Lua must call this with a number, a vector and a number, in that order.
		float arg0 = (float)LuaCoreLib.tonumber(L, 1);
		Vector3 arg1 = Vector3Extension.PopFromLua(L, 2);
		float arg2 = (float)LuaCoreLib.tonumber(L, 3);

		BallActionExecutor.GetInstance().OnFreeFlyCollision(arg0, arg1, arg2);
		return 0;
	}
    #endregion
}
