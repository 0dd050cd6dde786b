// Stand-in for the Lua framework's call helpers: LuaFuncHelper, LuaStringTransHelper, LuaStateRecover, DynamicHelper.
using System;

namespace Valvalor.LuaLib
{
    public static class LuaFuncHelper
    {
        /// <summary>
        /// Calls the function on top of the stack with the arguments, discarding its results. On an
        /// error it logs the message (with a traceback), leaves it on top and returns nonzero.
        /// </summary>
        public static int PushArgsAndCallRaw(IntPtr l, params object[] args)
        {
            int func = LuaCoreLib.gettop(l);
            LuaCoreLib.pushcfunction(l, LuaHub.LuaFuncOnError);
            LuaCoreLib.lua_insert(l, func);
            foreach (object arg in args)
            {
                LuaHub.PushLua(l, arg);
            }
            int err = LuaCoreLib.pcall(l, args.Length, 0, func);
            if (err != 0)
            {
                UnityEngine.Debug.LogError(LuaCoreLib.tostring(l, -1));
            }
            LuaCoreLib.remove(l, func);
            return err;
        }

        public static int PushArgsAndCall<T>(IntPtr l, T arg)
        {
            return PushArgsAndCallRaw(l, arg);
        }

        public static int PushArgsAndCall<T1, T2>(IntPtr l, T1 arg1, T2 arg2)
        {
            return PushArgsAndCallRaw(l, arg1, arg2);
        }
    }

    public static class LuaStringTransHelper
    {
        public static void GetGlobal(IntPtr l, string name)
        {
            LuaCoreLib.getglobal(l, name);
        }

        public static void PushString(IntPtr l, string s)
        {
            LuaCoreLib.pushstring(l, s);
        }
    }

    /// <summary>
    /// Puts the stack back to the height it had when made.
    /// </summary>
    public class LuaStateRecover : IDisposable
    {
        readonly IntPtr l;
        readonly int top;

        public LuaStateRecover(IntPtr l)
        {
            this.l = l;
            top = LuaCoreLib.gettop(l);
        }

        public void Dispose()
        {
            LuaCoreLib.settop(l, top);
        }
    }
}

namespace Valvalor.Dynamic
{
    public static class DynamicHelper
    {
        public static void LogInfo(object o)
        {
            UnityEngine.Debug.Log(o);
        }
    }

    // Named only as a type argument in the AOT list (DelWrapperAOTEntry.cs).
    public class BaseDynamic { }
}
