// The host's part: the device's touch screen, which a script touches as the player's finger would.
using System;
using AOT;
using UnityEngine;
using Valvalor.LuaLib;

public static class TouchScreen
{
    static readonly LuaCoreLib.CFunction touch = Touch;

    /// <summary>
    /// Lua Touch(finger, down, x, y): the finger (0..9) is down, or lifted, at the point (x, y) of the
    /// main camera's view, each 0..1 from the bottom left as CameraCtrlWrap.WorldToViewportPoint
    /// gives it. FingerGestures reads it on the next frame.
    /// </summary>
    public static void Register(IntPtr l)
    {
        LuaCoreLib.pushcfunction(l, touch);
        LuaCoreLib.setglobal(l, "Touch");
    }

    [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
    static int Touch(IntPtr l)
    {
        Camera camera = Camera.main;
        Vector2 position = new Vector2((float)LuaCoreLib.tonumber(l, 3) * camera.pixelWidth, (float)LuaCoreLib.tonumber(l, 4) * camera.pixelHeight);
        FingerGestures.SetInput((int)LuaCoreLib.tonumber(l, 1), LuaCoreLib.toboolean(l, 2), position);
        return 0;
    }
}
