/*
 * Forwards a game event id and its payload to the Lua global function CommentaryOnEvent. When that
 * global is not yet a function, it first requires the commentary manager module. All stack work
 * runs inside a LuaStateRecover scope on the global Lua state.
 */
using System;
using UnityEngine;
using Valvalor.LuaWrap;
using Valvalor.LuaLib;
using Valvalor.UnityFramework;

public static class CommentaryBridge
{
	public static void OnEvent(int id, object data)
	{
        IntPtr l =  UnityLua.GlobalLua.L;
        using (LuaStateRecover lr = new LuaStateRecover(l))
        {
            LuaCoreLib.getglobal(l, "CommentaryOnEvent");
            if (LuaCoreLib.isfunction(l, -1))
            {
                LuaFuncHelper.PushArgsAndCall<int, object>(l, id, data);
            }
            else
            {
                // After the module is required, the global is read again and called directly.
                LuaCoreLib.getglobal(l, "require");
                LuaFuncHelper.PushArgsAndCall<string>(l, "ui.control.manager.CommentaryManager");
                LuaCoreLib.getglobal(l, "CommentaryOnEvent");
                LuaFuncHelper.PushArgsAndCall<int, object>(l, id, data);
            }
        }
	}
}
