/*
 * Forwards match events from C# to Lua by calling functions whose names start with
 * MatchUIDataBridge_, always on the one shared Lua state UnityLua.GlobalLua.L. Init runs require
 * on coregame.bridge.MatchUIDataBridge. Every event method follows the same sequence. It records
 * the stack height, then has LuaBridgeHelper.PreparePCall set up the named function. It pushes its
 * arguments in parameter order and calls through LuaBridgeHelper.ErrHandledPCall with the count of
 * pushed values. Finally it pops whatever lies above the recorded height, so no event method reads
 * a result back or leaves the stack taller than it found it.
 */
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using Valvalor.UnityFramework;
using Valvalor.UnityLuaBinding;
using System;
using ActionLayer;
using Action = ActionLayer.Action;

public class MatchUIDataLuaBridge
{
	/// <summary>
	/// Each Lua function name is ASCII-encoded once, when the class is first used, and the byte
	/// array is reused on every call rather than re-encoded; the encoded string is exactly what
	/// PreparePCall receives.
	/// </summary>
	private static byte[] _OnMatchStart = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnMatchStart");

	private static byte[] _OnPlayerNameChangeMsg = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnPlayerNameChangeMsg");

	private static byte[] _OnShootBallFlyEnd = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnShootBallFlyEnd");

	private static byte[] _OnPlayerActionStart = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnPlayerActionStart");

	private static byte[] _OnCoachSkillCast = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnCoachSkillCast");

	private static byte[] _OnAthleteEffect = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnAthleteEffect");

	private static byte[] _OnAthleteSkill = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnAthleteSkill");

	private static byte[] _OnAthleteBuff = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnAthleteBuff");

	private static byte[] _OnShootStart = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnShootStart");

	private static byte[] _OnPostShoot = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnPostShoot");

	private static byte[] _OnShootBallFlyStart = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnShootBallFlyStart");

	private static byte[] _OnManualOperateStart = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnManualOperateStart");

	private static byte[] _OnManualOperateDisableUnselectedButtons = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnManualOperateDisableUnselectedButtons");

	private static byte[] _OnManualOperateEnd = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnManualOperateEnd");

	private static byte[] _OnShowMatchTips = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnShowMatchTips");

	private static byte[] _OnHideMatchTips = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnHideMatchTips");

	private static byte[] _OnTouchShootActivated = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnTouchShootActivated");

	private static byte[] _OnTouchShootDeactivated = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnTouchShootDeactivated");

	private static byte[] _OnManualOperateActivated = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnManualOperateActivated");

	private static byte[] _OnManualOperateDeactivated = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnManualOperateDeactivated");

	private static byte[] _OnDisablePreMatch = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnDisablePreMatch");

	private static byte[] _OnEnablePreMatch = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnEnablePreMatch");

	private static byte[] _OnDeployedEvent = LuaLibEx.ASCIIEncode("MatchUIDataBridge_OnDeployedEvent");

	public static void Init()
	{
		// Pushes the global require function and calls it with the module path; unlike the event
		// methods, Init takes no stack-height snapshot and does no cleanup afterwards.
		IntPtr l = UnityLua.GlobalLua.L;
		LuaCoreLib.getglobal(l, "require");
		LuaFuncHelper.PushArgsAndCallRaw(l, "coregame.bridge.MatchUIDataBridge");

	}

	public static void OnMatchStart()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		// Stack height before anything is pushed; whatever the call leaves above this height is
		// popped at the end.
		int LUATOP1 = LuaCoreLib.gettop(l);
		// funcPos is the position PreparePCall reports, and ErrHandledPCall needs it together with
		// the argument count to make the call.
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnMatchStart);

		// Zero arguments here; in every method the count passed to ErrHandledPCall must equal the
		// number of values pushed after PreparePCall.
		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		// Pops only when the stack grew; at or below the starting height nothing is removed. For
		// example, starting at height 3 and ending at 5 pops 2 values, restoring height 3.
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnPlayerNameChangeMsg(int athleteId)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnPlayerNameChangeMsg);

		// The int athlete id reaches Lua as a number, the single argument counted below.
		LuaCoreLib.pushnumber(l, athleteId);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 1);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnShootBallFlyEnd(ShootResult shootResult)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnShootBallFlyEnd);

		// The enum crosses as its underlying integer, so the Lua side sees numbers, not names;
		// renumbering ShootResult changes what Lua receives.
		LuaCoreLib.pushnumber(l, (int)shootResult);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 1);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnPlayerActionStart(int id, int athleteId, int athleteActionType, float successProbability, Action action, string actionName)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnPlayerActionStart);

		// Six values are pushed in parameter order, which is the order the Lua function receives
		// them: four numbers, then the action, then actionName as a string; the 6 passed to
		// ErrHandledPCall must change whenever this list does.
		LuaCoreLib.pushnumber(l, id);
		LuaCoreLib.pushnumber(l, athleteId);
		LuaCoreLib.pushnumber(l, athleteActionType);
		// The float probability is pushed as a Lua number like the ints, so no scaling or rounding
		// happens here.
		LuaCoreLib.pushnumber(l, successProbability);
		// The argument count treats Action.PushToLua as adding exactly one stack value.
		action.PushToLua(l);
		LuaCoreLib.pushstring(l, actionName);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 6);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnCoachSkillCast(int playerCoachSkillId, int opponentCoachSkillId)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnCoachSkillCast);

		// Both coach skill ids go in one call, the player's first and the opponent's second.
		LuaCoreLib.pushnumber(l, playerCoachSkillId);
		LuaCoreLib.pushnumber(l, opponentCoachSkillId);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 2);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnAthleteEffect(AthleteEffect effect)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnAthleteEffect);

		// The effect pushes itself onto the stack; the count of 1 assumes that adds one value, and
		// the same holds for the skill and buff methods below.
		effect.PushToLua(l);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 1);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnAthleteSkill(AthleteSkill skill)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnAthleteSkill);

		skill.PushToLua(l);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 1);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnAthleteBuff(AthleteBuff buff)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnAthleteBuff);

		buff.PushToLua(l);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 1);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnShootStart(int onfieldId, int athleteId, Action action, UnityEngine.GameObject athleteObject)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnShootStart);

		LuaCoreLib.pushnumber(l, onfieldId);
		LuaCoreLib.pushnumber(l, athleteId);
		action.PushToLua(l);
		// The GameObject goes through LuaHub.PushLua, the general object push, as the fourth and
		// last argument.
		LuaHub.PushLua(l, athleteObject);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 4);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnPostShoot(AthleteAction.Shoot shootAction, AthleteAction.PostShoot postShootAction)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnPostShoot);

		// Shoot is pushed before PostShoot, so the Lua function receives them as first and second
		// arguments in that order.
		shootAction.PushToLua(l);
		postShootAction.PushToLua(l);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 2);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnShootBallFlyStart(int athleteId, UnityEngine.GameObject athleteObject)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnShootBallFlyStart);

		LuaCoreLib.pushnumber(l, athleteId);
		// The athlete id comes before the GameObject here; there is no on-field id or action,
		// unlike OnShootStart.
		LuaHub.PushLua(l, athleteObject);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 2);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	/// <summary>
	/// Same four-argument layout as OnShootStart: on-field id, athlete id, action, then the
	/// manually operated athlete's GameObject.
	/// </summary>
	public static void OnManualOperateStart(int onfieldId, int athleteId, Action action, UnityEngine.GameObject manualOperateAthleteObject)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnManualOperateStart);

		LuaCoreLib.pushnumber(l, onfieldId);
		LuaCoreLib.pushnumber(l, athleteId);
		action.PushToLua(l);
		LuaHub.PushLua(l, manualOperateAthleteObject);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 4);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	/// <summary>
	/// No arguments are passed, so nothing about which buttons are selected is sent from C# in this
	/// call.
	/// </summary>
	public static void OnManualOperateDisableUnselectedButtons()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnManualOperateDisableUnselectedButtons);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnManualOperateEnd()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnManualOperateEnd);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnShowMatchTips()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnShowMatchTips);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnHideMatchTips()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnHideMatchTips);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnTouchShootActivated(System.Action callback)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnTouchShootActivated);

		// The System.Action delegate is handed to Lua through LuaHub.PushLua as the only argument;
		// this method never invokes it, so any call back into C# through it can only come from the
		// Lua side.
		LuaHub.PushLua(l, callback);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 1);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	/// <summary>
	/// Takes no callback, unlike OnTouchShootActivated; only the Lua function name differs from the
	/// other argumentless methods.
	/// </summary>
	public static void OnTouchShootDeactivated()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnTouchShootDeactivated);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	/// <summary>
	/// Mirrors OnTouchShootActivated: one delegate argument pushed with LuaHub.PushLua.
	/// </summary>
	public static void OnManualOperateActivated(System.Action callback)
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnManualOperateActivated);

		LuaHub.PushLua(l, callback);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 1);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnManualOperateDeactivated()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnManualOperateDeactivated);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	/// <summary>
	/// OnDisablePreMatch and OnEnablePreMatch are separate argumentless calls; no flag is passed,
	/// so which Lua function is named is the only thing that differs.
	/// </summary>
	public static void OnDisablePreMatch()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnDisablePreMatch);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	public static void OnEnablePreMatch()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnEnablePreMatch);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}

	/// <summary>
	/// Argumentless notification; like every event method here, it discards anything the Lua
	/// function leaves on the stack.
	/// </summary>
	public static void OnDeployedEvent()
	{
		IntPtr l = UnityLua.GlobalLua.L;
		int LUATOP1 = LuaCoreLib.gettop(l);
		int funcPos = LuaBridgeHelper.PreparePCall(l, _OnDeployedEvent);

		LuaBridgeHelper.ErrHandledPCall(l, funcPos, 0);

		int LUATOP2 = LuaCoreLib.gettop(l);
		if (LUATOP2 > LUATOP1)
			LuaCoreLib.pop(l, LUATOP2 - LUATOP1);
	}
}
