// Stand-in for the Lua framework's state wrapper: a new Lua 5.1 state with the standard libraries.
using System;
using Valvalor.LuaLib;

namespace Valvalor.LuaWrap
{
    public class LuaState : IDisposable
    {
        public IntPtr L;

        public LuaState()
        {
            L = LuaCoreLib.luaL_newstate();
            LuaCoreLib.luaL_openlibs(L);
        }

        public void Dispose()
        {
            if (L != IntPtr.Zero)
            {
                LuaCoreLib.lua_close(L);
                L = IntPtr.Zero;
            }
        }
    }
}
