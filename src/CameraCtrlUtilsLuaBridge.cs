/*
 * Forwards camera-related game events from C# into Lua by calling named Lua functions on the
 * global Lua state. Init runs Lua's require on the bridge module path. Every other method follows
 * the same steps: remember the stack top, let LuaBridgeHelper.PreparePCall set up the target
 * function and an error handler, push the arguments, make a protected call with the matching
 * argument count, then pop anything left above the remembered top.
 */
using System;
using Valvalor.UnityFramework;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using ActionLayer;
using UnityEngine;

public class CameraCtrlUtilsLuaBridge
{
    /// <summary>
    /// Each name is encoded once, when the static fields initialise, and reused on every call. Each
    /// method passes only its own array, so renaming a Lua function means changing its string here.
    /// </summary>
    private static byte[] _OnBallActionStart = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_OnBallActionStart");
    private static byte[] _SetNormalPlayBackBroadcast = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_SetNormalPlayBackBroadcast");
    private static byte[] _SetCameraByMatchEvent = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_SetCameraByMatchEvent");
    private static byte[] _SetPlayBackCameraByMatchEvent = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_SetPlayBackCameraByMatchEvent");
    private static byte[] _OnShootViewStart = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_OnShootViewStart");
    private static byte[] _OnShootViewEnd = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_OnShootViewEnd");
    private static byte[] _CheckBroadcastSpotSwitch = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_CheckBroadcastSpotSwitch");
    private static byte[] _OnManualOperateViewStart = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_OnManualOperateViewStart");
    private static byte[] _OnManualOperateViewPass = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_OnManualOperateViewPass");
    private static byte[] _OnManualOperateViewDribble = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_OnManualOperateViewDribble");
    private static byte[] _OnManualOperateViewPrepass = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_OnManualOperateViewPrepass");
    private static byte[] _OnFingerRotate = LuaLibEx.ASCIIEncode("CameraCtrlUtilsBridge_OnFingerRotate");

    /// <summary>
    /// Gets the global require, then PushArgsAndCallRaw supplies the module path string as its
    /// argument and makes the call.
    /// </summary>
    public static void Init()
    {
        IntPtr L = UnityLua.GlobalLua.L;
        LuaCoreLib.getglobal(L, "require");
        LuaFuncHelper.PushArgsAndCallRaw(L, "coregame.bridge.CameraCtrlUtilsBridge");
    }

    public static void OnBallActionStart(ActionLayer.BallSegment segment)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        // The top is read before PreparePCall pushes anything, so the cleanup at the end removes
        // everything the prepared call left on the stack.
        int oldTop = LuaCoreLib.gettop(L);
        // errorfunc is the stack index returned here and handed to ErrHandledPCall. Arguments must
        // be pushed after this call so they sit above the function being called.
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _OnBallActionStart);
        ActionLayer.BallSegmentExtension.PushToLua(segment, L);
        // The last argument is the argument count and must equal the number of values pushed since
        // PreparePCall; here the segment is the only one.
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 1);
        int newTop = LuaCoreLib.gettop(L);
        // Worked case: oldTop 4 and newTop 6 pops 2, leaving the stack as it was on entry. When
        // newTop is not above oldTop, nothing is popped.
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void SetNormalPlayBackBroadcast()
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _SetNormalPlayBackBroadcast);
        // Nothing is pushed, so the count is 0 and the Lua function receives no arguments.
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 0);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void SetCameraByMatchEvent(ActionLayer.MatchEventType eventType, int ballOwner)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _SetCameraByMatchEvent);
        // The enum goes through int to double, so a member whose underlying value is 3 arrives in
        // Lua as the number 3, not as a name.
        LuaCoreLib.pushnumber(L, (double)(int)eventType);
        // ballOwner is pushed after eventType, so it is the Lua function's second argument.
        LuaCoreLib.pushnumber(L, (double)ballOwner);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 2);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void SetPlayBackCameraByMatchEvent(ActionLayer.MatchEventType eventType, int ballOwner)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _SetPlayBackCameraByMatchEvent);
        // Same argument order and types as SetCameraByMatchEvent; only the target Lua function
        // differs.
        LuaCoreLib.pushnumber(L, (double)(int)eventType);
        LuaCoreLib.pushnumber(L, (double)ballOwner);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 2);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void OnShootViewStart(UnityEngine.Vector3 ballPositionOnShoot, UnityEngine.Vector3 playerPositionOnShoot)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _OnShootViewStart);
        // Ball position is pushed first and player position second. Swapping these lines would
        // swap the parameters on the Lua side while the count of 2 still matched.
        ActionLayer.Vector3Extension.PushToLua(ballPositionOnShoot, L);
        ActionLayer.Vector3Extension.PushToLua(playerPositionOnShoot, L);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 2);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void OnShootViewEnd(ActionLayer.ShootResult shootResult)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _OnShootViewEnd);
        // Sent as the enum's integer value converted to a double, the same way as the match event
        // types.
        LuaCoreLib.pushnumber(L, (double)(int)shootResult);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 1);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void CheckBroadcastSpotSwitch(ActionLayer.BallSegment segment)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _CheckBroadcastSpotSwitch);
        ActionLayer.BallSegmentExtension.PushToLua(segment, L);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 1);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void OnManualOperateViewStart(UnityEngine.Vector3 manualPlayerPosition, ActionLayer.Action action)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _OnManualOperateViewStart);
        ActionLayer.Vector3Extension.PushToLua(manualPlayerPosition, L);
        // Position first, then the action, matching the count of 2 passed below.
        ActionLayer.ActionExtension.PushToLua(action, L);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 2);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void OnManualOperateViewPass(ActionLayer.BallSegment segment)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _OnManualOperateViewPass);
        ActionLayer.BallSegmentExtension.PushToLua(segment, L);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 1);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void OnManualOperateViewDribble(ActionLayer.BallSegment segment, System.Boolean isNextActionDribble)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _OnManualOperateViewDribble);
        ActionLayer.BallSegmentExtension.PushToLua(segment, L);
        // Pushed as a Lua boolean rather than a number, as the second argument after the segment.
        LuaCoreLib.pushboolean(L, isNextActionDribble);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 2);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void OnManualOperateViewPrepass(ActionLayer.BallSegment segment)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _OnManualOperateViewPrepass);
        ActionLayer.BallSegmentExtension.PushToLua(segment, L);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 1);
        int newTop = LuaCoreLib.gettop(L);
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }


    public static void OnFingerRotate(UnityEngine.Vector2 fingerMoveDeltaPosition)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);
        int errorfunc = LuaBridgeHelper.PreparePCall(L, _OnFingerRotate);
        // The Vector2 goes through its own extension, separate from the Vector3 one used for
        // positions, and counts as one argument.
        ActionLayer.Vector2Extension.PushToLua(fingerMoveDeltaPosition, L);
        LuaBridgeHelper.ErrHandledPCall(L, errorfunc, 1);
        int newTop = LuaCoreLib.gettop(L);
        // Restores the entry stack height, so leftovers from repeated calls do not build up on the
        // Lua stack.
        if(newTop > oldTop) LuaCoreLib.pop(L, newTop - oldTop);
    }

}
