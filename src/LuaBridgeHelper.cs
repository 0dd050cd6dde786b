using Valvalor.Dynamic;
using Valvalor.LuaLib;
using System;
using UnityEngine;

public static class LuaBridgeHelper {
    public static int PreparePCall(this IntPtr l, byte[] functionName) {
        LuaCoreLib.pushcfunction(l, LuaHub.LuaFuncOnError);
        int errHandlerIndex = LuaCoreLib.gettop(l);
        LuaLibEx.pushbuffer(l, functionName);
        LuaCoreLib.gettable(l, -10002);
        return errHandlerIndex;
    }

    public static void ErrHandledPCall(this IntPtr l, int errHandlerIndex, int argc) {
        int scriptStatus = LuaCoreLib.pcall(l, argc, LuaDef.LUA_MULTRET, errHandlerIndex);
        if (scriptStatus != 0) {
            #if UNITY_EDITOR || ENABLE_LOG_LUA
            DynamicHelper.LogInfo(l.GetLua(-1));
            #endif
        }
        LuaCoreLib.remove(l, errHandlerIndex);
    }
}
