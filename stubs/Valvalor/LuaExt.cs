// Stand-in for the Lua framework's extensions: Json2Lua and LuaFramework (the Lua scripts' search path).
using System;
using System.IO;
using Valvalor.LuaLib;

namespace Valvalor.LuaExt
{
    public static class Json2Lua
    {
        // Neither src nor the project's Lua scripts use JSON from Lua, so nothing is registered.
        public static void Init(IntPtr l)
        {
        }
    }

    public static class LuaFramework
    {
        /// <summary>
        /// Points require at the project's Lua scripts, the lua folder beside the binaries.
        /// </summary>
        public static void Init(IntPtr l)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "lua");
            LuaCoreLib.getglobal(l, "package");
            LuaCoreLib.pushstring(l, Path.Combine(dir, "?.lua") + ";" + Path.Combine(dir, "?", "init.lua"));
            LuaCoreLib.setfield(l, -2, "path");
            LuaCoreLib.pop(l, 1);
        }
    }
}
