/*
 * Sends game events from C# into Lua functions that run in the shared global Lua state,
 * UnityLua.GlobalLua.L. Init runs Lua's require on a bridge module once. Each other static method
 * follows the same pattern: it records the stack height, has PreparePCall prepare one of the
 * encoded names from the byte-array fields, pushes its arguments, calls through ErrHandledPCall,
 * and then pops anything left above the recorded height. DecideInterDribblePassType is the only
 * method that reads a value back. All methods share one Lua state, so they must run on whichever
 * thread uses that state.
 */
using System;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using Valvalor.UnityFramework;
using UnityEngine;

/// <summary>
/// All useful members are static, so callers never need an instance. Each method maps a C# event to
/// a Lua function whose name is the class-name prefix followed by the method name.
/// </summary>
public class ActionLayerUtilsLuaBridge {

	public ActionLayerUtilsLuaBridge() {
	}
	/// <summary>
	/// Loads the bridge module by calling Lua's global require with the module path. Unlike the
	/// other methods, this one records no stack height and pops nothing itself.
	/// </summary>
	public static void Init() {
        IntPtr l = UnityLua.GlobalLua.L;
		// Pushes the require function first, so the module name pushed next becomes its single
		// argument.
		LuaCoreLib.getglobal(l, "require");
		LuaFuncHelper.PushArgsAndCallRaw(l, "coregame.bridge.ActionLayerUtilsBridge");
	}
	/// <summary>
	/// Calls the Lua Start function with no arguments, using the pattern described for Destroy.
	/// </summary>
	public static void Start() {
        IntPtr l = UnityLua.GlobalLua.L;
        // The height recorded on entry is what the cleanup returns the stack to. Any error-handler
        // slot, results or leftovers from the call are discarded, so repeated calls do not make
        // the stack grow.
        int oldTop = LuaCoreLib.gettop(l);
        // errFunc comes from PreparePCall and is passed unchanged to ErrHandledPCall. Every
        // argument must be pushed between these two calls, in the same order as the Lua function's
        // parameters.
        int errFunc = LuaBridgeHelper.PreparePCall(l, _Start);
		// The last number is how many arguments were pushed since PreparePCall. Here it is 0, and
		// it must change whenever a push is added or removed.
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 0);
        int top = LuaCoreLib.gettop(l);
        // This pops only when the stack has grown. For example, with oldTop 5 and top 8, three
        // slots are popped; with top equal to 5, nothing is popped.
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Calls the Lua Destroy function with no arguments, then restores the stack height recorded on
	/// entry.
	/// </summary>
	public static void Destroy() {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _Destroy);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 0);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Sends a match key frame and the previous event type, in that order, as two arguments.
	/// </summary>
	public static void OnMatchEvent(ActionLayer.MatchKeyFrame matchFrame, ActionLayer.MatchEventType previousEventType) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnMatchEvent);
		// The extension method converts the key frame into a Lua value and pushes it as the first
		// argument.
		ActionLayer.MatchKeyFrameExtension.PushToLua(matchFrame, l);
		// Enum values cross into Lua as plain numbers, using their underlying integer values
		// converted to double.
		LuaCoreLib.pushnumber(l, (double)previousEventType);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 2);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Uses the same two arguments and push order as OnMatchEvent, but targets a different Lua
	/// function.
	/// </summary>
	public static void OnNormalPlayOn(ActionLayer.MatchKeyFrame matchFrame, ActionLayer.MatchEventType previousEventType) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnNormalPlayOn);
		ActionLayer.MatchKeyFrameExtension.PushToLua(matchFrame, l);
		LuaCoreLib.pushnumber(l, (double)previousEventType);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 2);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// The integer id is pushed first, as a double, which holds any int exactly. The action is
	/// pushed second.
	/// </summary>
	public static void OnWithBallActionStart(int id, ActionLayer.Action action) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnWithBallActionStart);
		LuaCoreLib.pushnumber(l, (double)id);
		ActionLayer.ActionExtension.PushToLua(action, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 2);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Passes a single argument, the ball action, so the count given to the call is 1.
	/// </summary>
	public static void InitBallAction(ActionLayer.BallAction ballAction) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _InitBallAction);
		ActionLayer.BallActionExtension.PushToLua(ballAction, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 1);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Asks Lua to choose a pass type from two ball positions. This is the only method here that
	/// returns a value read from the stack.
	/// </summary>
	public static ActionLayer.BallAction.BallPass.BallPassType DecideInterDribblePassType(Vector3 currentLastTouchBallPos, Vector3 nextFirstTouchBallPos) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _DecideInterDribblePassType);
		// The first position pushed becomes Lua's first parameter. Swapping these two lines would
		// swap the positions the Lua function sees.
		ActionLayer.Vector3Extension.PushToLua(currentLastTouchBallPos, l);
		ActionLayer.Vector3Extension.PushToLua(nextFirstTouchBallPos, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 2);
		// The result is read from the top of the stack before cleanup, because the pop would
		// discard it. The int cast truncates, so 2.0 becomes member 2 and 1.9 becomes 1. Casting
		// to an enum does not check the value, so a number that matches no member passes through
		// as it is.
		ActionLayer.BallAction.BallPass.BallPassType returns = (ActionLayer.BallAction.BallPass.BallPassType)(int)(LuaCoreLib.tonumber(l, -1));
        // The stack is restored only after the return value has been copied into a local.
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
		return returns;
	}
	/// <summary>
	/// Pushes the post-shoot action as the only argument.
	/// </summary>
	public static void OnPostShoot(ActionLayer.AthleteAction.PostShoot postShootAction) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnPostShoot);
		ActionLayer.PostShootExtension.PushToLua(postShootAction, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 1);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Calls a Lua function with no arguments. OnOneDeadBallTimeSceneStarts,
	/// OnOneDeadBallTimeSceneEnd, OnLastPassInPlayback, OnPlaybackEnds and OnPlaybackClipEnds
	/// follow the same shape, each using its own encoded name.
	/// </summary>
	public static void OnDeadBallTimeEnd() {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnDeadBallTimeEnd);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 0);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	public static void OnOneDeadBallTimeSceneStarts() {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnOneDeadBallTimeSceneStarts);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 0);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	public static void OnOneDeadBallTimeSceneEnd() {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnOneDeadBallTimeSceneEnd);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 0);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Pushes three arguments, in order: the shooter id as a number, the shoot path and the action.
	/// The call count of 3 matches these three pushes.
	/// </summary>
	public static void OnTouchShootComplete(int shooter, ActionLayer.ShootPath shootPath, ActionLayer.Action shootAction) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnTouchShootComplete);
		LuaCoreLib.pushnumber(l, (double)shooter);
		ActionLayer.ShootPathExtension.PushToLua(shootPath, l);
		ActionLayer.ActionExtension.PushToLua(shootAction, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 3);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Has the same argument layout as OnTouchShootComplete but calls a different Lua function.
	/// </summary>
	public static void OnAutoShoot(int shooter, ActionLayer.ShootPath shootPath, ActionLayer.Action shootAction) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnAutoShoot);
		LuaCoreLib.pushnumber(l, (double)shooter);
		ActionLayer.ShootPathExtension.PushToLua(shootPath, l);
		ActionLayer.ActionExtension.PushToLua(shootAction, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 3);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Pushes the id first and the action second, as OnWithBallActionStart does.
	/// </summary>
	public static void OnDemoMatchManualActionStarts(int id, ActionLayer.Action action) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnDemoMatchManualActionStarts);
		LuaCoreLib.pushnumber(l, (double)id);
		ActionLayer.ActionExtension.PushToLua(action, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 2);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// The C# parameters come in the order enum, then id, and the pushes keep that order, so Lua
	/// receives the operate type first.
	/// </summary>
	public static void OnDemoMatchManualOperate(ActionLayer.ManualOperateType operateType, int id) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnDemoMatchManualOperate);
		// The enum is pushed as its numeric value, so the Lua side has to compare it against the
		// same integers.
		LuaCoreLib.pushnumber(l, (double)operateType);
		LuaCoreLib.pushnumber(l, (double)id);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 2);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Pushes two positions with the save action between them. The Lua parameter order is the
	/// goalkeeper position, the action, then the ball position.
	/// </summary>
	public static void OnSaveBounceFreeFly(Vector3 gkPosition, ActionLayer.Action saveAction, Vector3 ballPosition) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnSaveBounceFreeFly);
		ActionLayer.Vector3Extension.PushToLua(gkPosition, l);
		ActionLayer.ActionExtension.PushToLua(saveAction, l);
		ActionLayer.Vector3Extension.PushToLua(ballPosition, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 3);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Pushes the shot, the current ball position and the last ball position, so the call passes 3
	/// arguments.
	/// </summary>
	public static void OnShootBallEnds(ActionLayer.BallShoot ballShoot, Vector3 ballPosition, Vector3 lastBallPosition) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnShootBallEnds);
		ActionLayer.BallShootExtension.PushToLua(ballShoot, l);
		ActionLayer.Vector3Extension.PushToLua(ballPosition, l);
		ActionLayer.Vector3Extension.PushToLua(lastBallPosition, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 3);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Pushes four arguments: start time, event type, last pass and shoot start time, in that
	/// order.
	/// </summary>
	public static void InitPlaybackClip(float startTime, ActionLayer.MatchEventType startMatchEventType, ActionLayer.BallAction.BallPass lastPass, float shootStartTime) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _InitPlaybackClip);
		// Float times are widened to double before the push. Widening is exact, so no precision is
		// lost on the way into Lua.
		LuaCoreLib.pushnumber(l, (double)startTime);
		LuaCoreLib.pushnumber(l, (double)startMatchEventType);
		ActionLayer.BallPassExtension.PushToLua(lastPass, l);
		LuaCoreLib.pushnumber(l, (double)shootStartTime);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 4);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Sends a playback notification with no arguments. The stack cleanup is the same as in every
	/// other method.
	/// </summary>
	public static void OnLastPassInPlayback() {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnLastPassInPlayback);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 0);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	public static void OnPlaybackEnds() {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnPlaybackEnds);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 0);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	public static void OnPlaybackClipEnds() {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnPlaybackClipEnds);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 0);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Pushes the free-flying ball as the only argument.
	/// </summary>
	public static void OnFreeFlyBallBounceOnGround(ActionLayer.FreeFlyBall freeFlyBall) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnFreeFlyBallBounceOnGround);
		ActionLayer.FreeFlyBallExtension.PushToLua(freeFlyBall, l);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 1);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Pushes the ball first and the goal collider second. The collider is an enum, so it arrives
	/// in Lua as a number.
	/// </summary>
	public static void OnFreeFlyBallHitCollider(ActionLayer.FreeFlyBall freeFlyBall, ActionLayer.BallFreeFlyController.GoalCollider collider) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _OnFreeFlyBallHitCollider);
		ActionLayer.FreeFlyBallExtension.PushToLua(freeFlyBall, l);
		// The collider is pushed as its underlying integer value, converted to double.
		LuaCoreLib.pushnumber(l, (double)collider);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 2);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Pushes a string and then three numbers, so the call passes 4 arguments. Index is an int;
	/// both positions are floats widened to double.
	/// </summary>
	public static void TestDeadBallTimeScene(string sceneType, int index, float positionX, float positionZ) {
        IntPtr l = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(l);
        int errFunc = LuaBridgeHelper.PreparePCall(l, _TestDeadBallTimeScene);
		// The scene type is the only string argument pushed anywhere in this class.
		LuaCoreLib.pushstring(l, sceneType);
		LuaCoreLib.pushnumber(l, (double)index);
		LuaCoreLib.pushnumber(l, (double)positionX);
		LuaCoreLib.pushnumber(l, (double)positionZ);
		LuaBridgeHelper.ErrHandledPCall(l, errFunc, 4);
        int top = LuaCoreLib.gettop(l);
        if (top > oldTop) {
            LuaCoreLib.pop(l, top - oldTop);
        }
	}
	/// <summary>
	/// Holds the ASCII-encoded Lua function names. They are built once, when the class is
	/// initialized, and reused on every call, so no method re-encodes its name. Each string must
	/// match the Lua-side function name exactly, or the call will not reach the intended function.
	/// </summary>
	private static byte[] _Start = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_Start");
	private static byte[] _Destroy = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_Destroy");
	private static byte[] _OnMatchEvent = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnMatchEvent");
	private static byte[] _OnNormalPlayOn = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnNormalPlayOn");
	private static byte[] _OnWithBallActionStart = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnWithBallActionStart");
	private static byte[] _InitBallAction = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_InitBallAction");
	/// <summary>
	/// This name belongs to DecideInterDribblePassType, the only Lua function here whose return
	/// value the C# side reads.
	/// </summary>
	private static byte[] _DecideInterDribblePassType = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_DecideInterDribblePassType");
	private static byte[] _OnPostShoot = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnPostShoot");
	private static byte[] _OnDeadBallTimeEnd = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnDeadBallTimeEnd");
	private static byte[] _OnOneDeadBallTimeSceneStarts = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneStarts");
	private static byte[] _OnOneDeadBallTimeSceneEnd = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnOneDeadBallTimeSceneEnd");
	private static byte[] _OnTouchShootComplete = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnTouchShootComplete");
	private static byte[] _OnAutoShoot = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnAutoShoot");
	private static byte[] _OnDemoMatchManualActionStarts = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnDemoMatchManualActionStarts");
	private static byte[] _OnDemoMatchManualOperate = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnDemoMatchManualOperate");
	private static byte[] _OnSaveBounceFreeFly = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnSaveBounceFreeFly");
	private static byte[] _OnShootBallEnds = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnShootBallEnds");
	private static byte[] _InitPlaybackClip = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_InitPlaybackClip");
	private static byte[] _OnLastPassInPlayback = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnLastPassInPlayback");
	private static byte[] _OnPlaybackEnds = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnPlaybackEnds");
	private static byte[] _OnPlaybackClipEnds = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnPlaybackClipEnds");
	private static byte[] _OnFreeFlyBallBounceOnGround = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnFreeFlyBallBounceOnGround");
	private static byte[] _OnFreeFlyBallHitCollider = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_OnFreeFlyBallHitCollider");
	/// <summary>
	/// The last name follows the same prefix-plus-method-name form. Adding a new bridged method
	/// requires both a new field like this one and a matching Lua function.
	/// </summary>
	private static byte[] _TestDeadBallTimeScene = LuaLibEx.ASCIIEncode("ActionLayerUtilsBridge_TestDeadBallTimeScene");
}
