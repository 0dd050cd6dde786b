/*
 * Exposes the camera controller to Lua scripts. Init builds one global table named CameraCtrlWrap
 * whose fields are static callbacks. Each callback reads its arguments from the Lua stack,
 * forwards them to the object returned by CameraCtrl.GetInstance(), and pushes any result back. No
 * state lives here: every call goes straight to that instance, so a value set through one function
 * can be read back through its paired getter only as far as CameraCtrl keeps it. Init has to run
 * on a Lua state before any script on that state uses the global, or the lookup of CameraCtrlWrap
 * finds nothing.
 */
using System;
using AOT;
using Valvalor.LuaLib;
using ActionLayer;
using UnityEngine;

/// <summary>
/// Holds only static members, so there is nothing to construct; the class serves as a container for
/// the callbacks that Init registers.
/// </summary>
public class CameraCtrlWrap
{
    /// <summary>
    /// Registers the callbacks on the given Lua state; calling it again on the same state builds a
    /// fresh table and replaces the global bound by the previous call.
    /// </summary>
    public static void Init(IntPtr L)
    {
        // The new table stays on the stack for the whole registration, and each pushcfunction puts
        // a function above it, which is why every setfield addresses the table at index -2.
        LuaCoreLib.newtable(L);

        LuaCoreLib.pushcfunction(L, EnqueueCameraMoveAction);
        // setfield stores the function under the given key and pops it, leaving the table back on
        // top, so the next pair of calls again finds it at -2; the key string is the name Lua code
        // uses, and here every key matches its C# method name.
        LuaCoreLib.setfield(L, -2, "EnqueueCameraMoveAction");

        LuaCoreLib.pushcfunction(L, ClearCameraMoveAction);
        LuaCoreLib.setfield(L, -2, "ClearCameraMoveAction");

        LuaCoreLib.pushcfunction(L, GetCameraMoveActionCount);
        LuaCoreLib.setfield(L, -2, "GetCameraMoveActionCount");

        LuaCoreLib.pushcfunction(L, SetForceSwitchCamera);
        LuaCoreLib.setfield(L, -2, "SetForceSwitchCamera");

        LuaCoreLib.pushcfunction(L, GetStartTime);
        LuaCoreLib.setfield(L, -2, "GetStartTime");

        LuaCoreLib.pushcfunction(L, SetStartTime);
        LuaCoreLib.setfield(L, -2, "SetStartTime");

        LuaCoreLib.pushcfunction(L, GetMoveDuration);
        LuaCoreLib.setfield(L, -2, "GetMoveDuration");

        LuaCoreLib.pushcfunction(L, SetMoveDuration);
        LuaCoreLib.setfield(L, -2, "SetMoveDuration");

        LuaCoreLib.pushcfunction(L, GetRotationSpeed);
        LuaCoreLib.setfield(L, -2, "GetRotationSpeed");

        LuaCoreLib.pushcfunction(L, SetRotationSpeed);
        LuaCoreLib.setfield(L, -2, "SetRotationSpeed");

        LuaCoreLib.pushcfunction(L, GetInPositionMove);
        LuaCoreLib.setfield(L, -2, "GetInPositionMove");

        LuaCoreLib.pushcfunction(L, SetInPositionMove);
        LuaCoreLib.setfield(L, -2, "SetInPositionMove");

        LuaCoreLib.pushcfunction(L, GetInLookAtMove);
        LuaCoreLib.setfield(L, -2, "GetInLookAtMove");

        LuaCoreLib.pushcfunction(L, SetInLookAtMove);
        LuaCoreLib.setfield(L, -2, "SetInLookAtMove");

        LuaCoreLib.pushcfunction(L, GetIsCameraFollowPlayer);
        LuaCoreLib.setfield(L, -2, "GetIsCameraFollowPlayer");

        LuaCoreLib.pushcfunction(L, SetIsCameraFollowPlayer);
        LuaCoreLib.setfield(L, -2, "SetIsCameraFollowPlayer");

        LuaCoreLib.pushcfunction(L, GetIsCameraDefollowPlayer);
        LuaCoreLib.setfield(L, -2, "GetIsCameraDefollowPlayer");

        LuaCoreLib.pushcfunction(L, SetIsCameraDefollowPlayer);
        LuaCoreLib.setfield(L, -2, "SetIsCameraDefollowPlayer");

        LuaCoreLib.pushcfunction(L, GetIsCelebrateDefollow);
        LuaCoreLib.setfield(L, -2, "GetIsCelebrateDefollow");

        LuaCoreLib.pushcfunction(L, SetIsCelebrateDefollow);
        LuaCoreLib.setfield(L, -2, "SetIsCelebrateDefollow");

        LuaCoreLib.pushcfunction(L, GetIsTakenOver);
        LuaCoreLib.setfield(L, -2, "GetIsTakenOver");

        LuaCoreLib.pushcfunction(L, SetIsTakenOver);
        LuaCoreLib.setfield(L, -2, "SetIsTakenOver");

        LuaCoreLib.pushcfunction(L, GetLookAt);
        LuaCoreLib.setfield(L, -2, "GetLookAt");

        LuaCoreLib.pushcfunction(L, SetLookAt);
        LuaCoreLib.setfield(L, -2, "SetLookAt");

        LuaCoreLib.pushcfunction(L, GetDestPos);
        LuaCoreLib.setfield(L, -2, "GetDestPos");

        LuaCoreLib.pushcfunction(L, SetDestPos);
        LuaCoreLib.setfield(L, -2, "SetDestPos");

        LuaCoreLib.pushcfunction(L, GetOriginLookAtPos);
        LuaCoreLib.setfield(L, -2, "GetOriginLookAtPos");

        LuaCoreLib.pushcfunction(L, SetOriginLookAtPos);
        LuaCoreLib.setfield(L, -2, "SetOriginLookAtPos");

        LuaCoreLib.pushcfunction(L, GetDestLookAtPos);
        LuaCoreLib.setfield(L, -2, "GetDestLookAtPos");

        LuaCoreLib.pushcfunction(L, SetDestLookAtPos);
        LuaCoreLib.setfield(L, -2, "SetDestLookAtPos");

        LuaCoreLib.pushcfunction(L, GetOriginPos);
        LuaCoreLib.setfield(L, -2, "GetOriginPos");

        LuaCoreLib.pushcfunction(L, SetOriginPos);
        LuaCoreLib.setfield(L, -2, "SetOriginPos");

        LuaCoreLib.pushcfunction(L, GetPositionVelocity);
        LuaCoreLib.setfield(L, -2, "GetPositionVelocity");

        LuaCoreLib.pushcfunction(L, SetPositionVelocity);
        LuaCoreLib.setfield(L, -2, "SetPositionVelocity");

        LuaCoreLib.pushcfunction(L, GetLookAtVelocity);
        LuaCoreLib.setfield(L, -2, "GetLookAtVelocity");

        LuaCoreLib.pushcfunction(L, SetLookAtVelocity);
        LuaCoreLib.setfield(L, -2, "SetLookAtVelocity");

        LuaCoreLib.pushcfunction(L, GetCameraContainerPosition);
        LuaCoreLib.setfield(L, -2, "GetCameraContainerPosition");

        LuaCoreLib.pushcfunction(L, SetCameraContainerPosition);
        LuaCoreLib.setfield(L, -2, "SetCameraContainerPosition");

        LuaCoreLib.pushcfunction(L, SetCameraContainerLookAt);
        LuaCoreLib.setfield(L, -2, "SetCameraContainerLookAt");

        LuaCoreLib.pushcfunction(L, SetCameraRotation);
        LuaCoreLib.setfield(L, -2, "SetCameraRotation");

        LuaCoreLib.pushcfunction(L, GetCameraAspect);
        LuaCoreLib.setfield(L, -2, "GetCameraAspect");

        LuaCoreLib.pushcfunction(L, GetCameraFov);
        LuaCoreLib.setfield(L, -2, "GetCameraFov");

        LuaCoreLib.pushcfunction(L, SetCameraFov);
        LuaCoreLib.setfield(L, -2, "SetCameraFov");

        LuaCoreLib.pushcfunction(L, WorldToViewportPoint);
        LuaCoreLib.setfield(L, -2, "WorldToViewportPoint");

        LuaCoreLib.pushcfunction(L, StartShakeCamera);
        LuaCoreLib.setfield(L, -2, "StartShakeCamera");

        LuaCoreLib.pushcfunction(L, EndShakeCamera);
        LuaCoreLib.setfield(L, -2, "EndShakeCamera");

        // Pops the finished table and binds it to the global name, leaving the stack as it was
        // before Init; a registration placed after this line would no longer reach the table.
        LuaCoreLib.setglobal(L, "CameraCtrlWrap");
    }

    /// <summary>
    /// Marks the method as a native callback so AOT builds such as IL2CPP can hand it to Lua as a
    /// function pointer; the method has to stay static, and every callback below carries the same
    /// attribute for the same reason. Each callback returns how many values it pushed: setters
    /// return 0 and getters return 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int EnqueueCameraMoveAction(IntPtr L)
    {
        // Arguments are read by absolute stack index starting at 1, which fits a dot call such as
        // CameraCtrlWrap.EnqueueCameraMoveAction(a, b, c, d, x, y, z); a colon call would put the
        // table at index 1 and shift every argument by one slot.
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        Vector3 v3arg1 = Vector3Extension.PopFromLua(L, 2);
        Vector3 v3arg2 = Vector3Extension.PopFromLua(L, 3);
        Vector3 v3arg3 = Vector3Extension.PopFromLua(L, 4);
        // The Lua number arrives as a double and is narrowed to float, so precision beyond float
        // is lost; 0.1 in Lua reaches the controller as the nearest float, about 0.100000001.
        float farg4 = (float)LuaCoreLib.tonumber(L, 5);
        float farg5 = (float)LuaCoreLib.tonumber(L, 6);
        float farg6 = (float)LuaCoreLib.tonumber(L, 7);
        // The seven values go through in stack order, four vectors and then three floats, so the
        // argument order in Lua has to match the parameter order of
        // CameraCtrl.EnqueueCameraMoveAction exactly; this wrapper checks neither the count nor
        // the types of the arguments.
        CameraCtrl.GetInstance().EnqueueCameraMoveAction(v3arg0, v3arg1, v3arg2, v3arg3, farg4, farg5, farg6);
        // Returning 0 tells Lua the call yields no values, so a Lua expression that captures the
        // result gets nil.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int ClearCameraMoveAction(IntPtr L)
    {
        // Takes no arguments; anything passed from Lua is ignored because the stack is never read.
        CameraCtrl.GetInstance().ClearCameraMoveAction();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetCameraMoveActionCount(IntPtr L)
    {
        // The count is converted to double because Lua numbers are pushed as doubles; a count of 3
        // reaches Lua as the number 3.
        double ret = CameraCtrl.GetInstance().GetCameraMoveActionCount();
        LuaCoreLib.pushnumber(L, ret);
        // Returning 1 tells Lua to take the single value just pushed on top of the stack as the
        // result.
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetForceSwitchCamera(IntPtr L)
    {
        // Under Lua truthiness, nil and false read as false while any other value, including 0,
        // reads as true; calling SetForceSwitchCamera() with no argument therefore passes false.
        bool barg0 = LuaCoreLib.toboolean(L, 1);
        CameraCtrl.GetInstance().SetForceSwitchCamera(barg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetStartTime(IntPtr L)
    {
        double ret = CameraCtrl.GetInstance().GetStartTime();
        LuaCoreLib.pushnumber(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetStartTime(IntPtr L)
    {
        // Like the other float setters, the argument is cast from the Lua double; a value outside
        // float range, such as 1e300, becomes infinity after the cast.
        float farg0 = (float)LuaCoreLib.tonumber(L, 1);
        CameraCtrl.GetInstance().SetStartTime(farg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetMoveDuration(IntPtr L)
    {
        double ret = CameraCtrl.GetInstance().GetMoveDuration();
        LuaCoreLib.pushnumber(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetMoveDuration(IntPtr L)
    {
        // Move duration and start time are forwarded as separate plain floats; this wrapper ties
        // no relation between them, so keeping them consistent is left to the Lua caller or to
        // CameraCtrl.
        float farg0 = (float)LuaCoreLib.tonumber(L, 1);
        CameraCtrl.GetInstance().SetMoveDuration(farg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetRotationSpeed(IntPtr L)
    {
        double ret = CameraCtrl.GetInstance().GetRotationSpeed();
        LuaCoreLib.pushnumber(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetRotationSpeed(IntPtr L)
    {
        float farg0 = (float)LuaCoreLib.tonumber(L, 1);
        CameraCtrl.GetInstance().SetRotationSpeed(farg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetInPositionMove(IntPtr L)
    {
        // Boolean getters push a real Lua boolean, so Lua code should test the value itself and
        // not compare it with 0 or 1, since 0 is truthy in Lua.
        bool ret = CameraCtrl.GetInstance().GetInPositionMove();
        LuaCoreLib.pushboolean(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetInPositionMove(IntPtr L)
    {
        bool barg0 = LuaCoreLib.toboolean(L, 1);
        CameraCtrl.GetInstance().SetInPositionMove(barg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetInLookAtMove(IntPtr L)
    {
        bool ret = CameraCtrl.GetInstance().GetInLookAtMove();
        LuaCoreLib.pushboolean(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetInLookAtMove(IntPtr L)
    {
        bool barg0 = LuaCoreLib.toboolean(L, 1);
        CameraCtrl.GetInstance().SetInLookAtMove(barg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetIsCameraFollowPlayer(IntPtr L)
    {
        bool ret = CameraCtrl.GetInstance().GetIsCameraFollowPlayer();
        LuaCoreLib.pushboolean(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetIsCameraFollowPlayer(IntPtr L)
    {
        // The follow, defollow and celebrate-defollow flags each have their own setter, and this
        // wrapper does not stop Lua from setting more than one of them true at once.
        bool barg0 = LuaCoreLib.toboolean(L, 1);
        CameraCtrl.GetInstance().SetIsCameraFollowPlayer(barg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetIsCameraDefollowPlayer(IntPtr L)
    {
        bool ret = CameraCtrl.GetInstance().GetIsCameraDefollowPlayer();
        LuaCoreLib.pushboolean(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetIsCameraDefollowPlayer(IntPtr L)
    {
        bool barg0 = LuaCoreLib.toboolean(L, 1);
        CameraCtrl.GetInstance().SetIsCameraDefollowPlayer(barg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetIsCelebrateDefollow(IntPtr L)
    {
        bool ret = CameraCtrl.GetInstance().GetIsCelebrateDefollow();
        LuaCoreLib.pushboolean(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetIsCelebrateDefollow(IntPtr L)
    {
        bool barg0 = LuaCoreLib.toboolean(L, 1);
        CameraCtrl.GetInstance().SetIsCelebrateDefollow(barg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetIsTakenOver(IntPtr L)
    {
        bool ret = CameraCtrl.GetInstance().GetIsTakenOver();
        LuaCoreLib.pushboolean(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetIsTakenOver(IntPtr L)
    {
        bool barg0 = LuaCoreLib.toboolean(L, 1);
        CameraCtrl.GetInstance().SetIsTakenOver(barg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetLookAt(IntPtr L)
    {
        // Vector results travel through Vector3Extension.PushToLua, which decides how the vector
        // is represented on the Lua side; for a get-then-set round trip to work, PopFromLua in the
        // setters has to accept that same form.
        Vector3 ret = CameraCtrl.GetInstance().GetLookAt();
        Vector3Extension.PushToLua(ret, L);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetLookAt(IntPtr L)
    {
        // Every Vector3 setter below uses the same reader at index 1, so each expects the vector
        // as its first and only argument.
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        CameraCtrl.GetInstance().SetLookAt(v3arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetDestPos(IntPtr L)
    {
        Vector3 ret = CameraCtrl.GetInstance().GetDestPos();
        Vector3Extension.PushToLua(ret, L);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetDestPos(IntPtr L)
    {
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        CameraCtrl.GetInstance().SetDestPos(v3arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetOriginLookAtPos(IntPtr L)
    {
        Vector3 ret = CameraCtrl.GetInstance().GetOriginLookAtPos();
        Vector3Extension.PushToLua(ret, L);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetOriginLookAtPos(IntPtr L)
    {
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        CameraCtrl.GetInstance().SetOriginLookAtPos(v3arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetDestLookAtPos(IntPtr L)
    {
        Vector3 ret = CameraCtrl.GetInstance().GetDestLookAtPos();
        Vector3Extension.PushToLua(ret, L);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetDestLookAtPos(IntPtr L)
    {
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        CameraCtrl.GetInstance().SetDestLookAtPos(v3arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetOriginPos(IntPtr L)
    {
        Vector3 ret = CameraCtrl.GetInstance().GetOriginPos();
        Vector3Extension.PushToLua(ret, L);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetOriginPos(IntPtr L)
    {
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        CameraCtrl.GetInstance().SetOriginPos(v3arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetPositionVelocity(IntPtr L)
    {
        Vector3 ret = CameraCtrl.GetInstance().GetPositionVelocity();
        Vector3Extension.PushToLua(ret, L);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetPositionVelocity(IntPtr L)
    {
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        CameraCtrl.GetInstance().SetPositionVelocity(v3arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetLookAtVelocity(IntPtr L)
    {
        Vector3 ret = CameraCtrl.GetInstance().GetLookAtVelocity();
        Vector3Extension.PushToLua(ret, L);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetLookAtVelocity(IntPtr L)
    {
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        CameraCtrl.GetInstance().SetLookAtVelocity(v3arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetCameraContainerPosition(IntPtr L)
    {
        Vector3 ret = CameraCtrl.GetInstance().GetCameraContainerPosition();
        Vector3Extension.PushToLua(ret, L);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetCameraContainerPosition(IntPtr L)
    {
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        CameraCtrl.GetInstance().SetCameraContainerPosition(v3arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetCameraContainerLookAt(IntPtr L)
    {
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        // Unlike the container position, the container look-at point has no getter registered, so
        // Lua can set it but not read it back through this table.
        CameraCtrl.GetInstance().SetCameraContainerLookAt(v3arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetCameraRotation(IntPtr L)
    {
        // Rotation uses the quaternion helper rather than the vector one, so Lua must pass a value
        // in the form QuaternionExtension reads.
        Quaternion qarg0 = QuaternionExtension.PopFromLua(L, 1);
        CameraCtrl.GetInstance().SetCameraRotation(qarg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetCameraAspect(IntPtr L)
    {
        // Aspect is exposed read-only, with no setter registered, while field of view has both a
        // getter and SetCameraFov below.
        double ret = CameraCtrl.GetInstance().GetCameraAspect();
        LuaCoreLib.pushnumber(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int GetCameraFov(IntPtr L)
    {
        double ret = CameraCtrl.GetInstance().GetCameraFov();
        LuaCoreLib.pushnumber(L, ret);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int SetCameraFov(IntPtr L)
    {
        // No range check happens here, so any number Lua passes, zero or negative included,
        // reaches SetCameraFov after the float cast.
        float farg0 = (float)LuaCoreLib.tonumber(L, 1);
        CameraCtrl.GetInstance().SetCameraFov(farg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int WorldToViewportPoint(IntPtr L)
    {
        // Takes a world-space point and pushes back a Vector2 through Vector2Extension, so the Lua
        // result has a different shape from the Vector3 getters above.
        Vector3 v3arg0 = Vector3Extension.PopFromLua(L, 1);
        Vector2 ret = CameraCtrl.GetInstance().WorldToViewportPoint(v3arg0);
        Vector2Extension.PushToLua(ret, L);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int StartShakeCamera(IntPtr L)
    {
        // Start and end are separate argument-free calls; this wrapper never ends a shake by
        // itself, so stopping one from Lua goes through EndShakeCamera.
        CameraCtrl.GetInstance().StartShakeCamera();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    public static int EndShakeCamera(IntPtr L)
    {
        // Mirrors StartShakeCamera: no arguments are read and nothing is returned to Lua.
        CameraCtrl.GetInstance().EndShakeCamera();
        return 0;
    }
}
