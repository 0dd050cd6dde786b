// Stand-in for the Lua runtime's C API layer: P/Invoke to Debian's Lua 5.1 library (liblua5.1.so.0), with the 5.1 macros in C#.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Valvalor.LuaLib
{
    public static class LuaCoreLib
    {
        const string Dll = "liblua5.1.so.0";
        public const int LUA_REGISTRYINDEX = -10000;
        public const int LUA_GLOBALSINDEX = -10002;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int CFunction(IntPtr L);

        // Delegates handed to Lua as C functions; Lua holds only their native thunks, so they are kept alive here.
        static readonly Dictionary<CFunction, IntPtr> pinned = new Dictionary<CFunction, IntPtr>(new DelegateComparer());

        sealed class DelegateComparer : IEqualityComparer<CFunction>
        {
            public bool Equals(CFunction a, CFunction b) { return a.Target == b.Target && a.Method == b.Method; }
            public int GetHashCode(CFunction d) { return d.Method.GetHashCode() ^ RuntimeHelpers.GetHashCode(d.Target); }
        }

        // ---- raw 5.1 API ----
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr luaL_newstate();
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_close(IntPtr L);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gettop(IntPtr L);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_insert(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_remove(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settable(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_gettable(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_setfield(IntPtr L, int idx, byte[] k);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_getfield(IntPtr L, int idx, byte[] k);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawget(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawgeti(IntPtr L, int idx, int n);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawseti(IntPtr L, int idx, int n);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_getmetatable(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_newmetatable(IntPtr L, byte[] tname);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushboolean(IntPtr L, int b);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_newuserdata(IntPtr L, UIntPtr size);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern double lua_tonumber(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_toboolean(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_objlen(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_type(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_isnumber(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_isstring(IntPtr L, int idx);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_loadbuffer(IntPtr L, byte[] buff, UIntPtr sz, byte[] name);

        static byte[] Z(string s) { return Encoding.UTF8.GetBytes(s + "\0"); }

        public static int luaL_loadstring(IntPtr L, string chunk)
        {
            byte[] b = Encoding.UTF8.GetBytes(chunk);
            // Lua 5.1's own luaL_loadstring passes strlen(s) and names the chunk with the whole
            // string. This one passes the full UTF-8 byte count, so bytes after an embedded NUL
            // are loaded too. It names the chunk with at most the first 40 characters of the
            // source.
            return luaL_loadbuffer(L, b, (UIntPtr)b.Length, Z(chunk.Length > 40 ? chunk.Substring(0, 40) : chunk));
        }
        public static int luaL_newmetatable(IntPtr L, string tname) { return luaL_newmetatable(L, Z(tname)); }

        // ---- the API src calls ----
        public static int gettop(IntPtr L) { return lua_gettop(L); }
        public static void settop(IntPtr L, int idx) { lua_settop(L, idx); }
        public static void pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void settable(IntPtr L, int idx) { lua_settable(L, idx); }
        public static void gettable(IntPtr L, int idx) { lua_gettable(L, idx); }
        public static void setfield(IntPtr L, int idx, string k) { lua_setfield(L, idx, Z(k)); }
        public static void getfield(IntPtr L, int idx, string k) { lua_getfield(L, idx, Z(k)); }
        public static void setglobal(IntPtr L, string k) { lua_setfield(L, LUA_GLOBALSINDEX, Z(k)); }
        public static void getglobal(IntPtr L, string k) { lua_getfield(L, LUA_GLOBALSINDEX, Z(k)); }
        public static void newtable(IntPtr L) { lua_createtable(L, 0, 0); }

        public static void pushcfunction(IntPtr L, CFunction f)
        {
            IntPtr fp;
            lock (pinned)
            {
                if (!pinned.TryGetValue(f, out fp))
                {
                    fp = Marshal.GetFunctionPointerForDelegate(f);
                    pinned.Add(f, fp);
                }
            }
            lua_pushcclosure(L, fp, 0);
        }

        public static void pushnumber(IntPtr L, double n) { lua_pushnumber(L, n); }
        public static void pushboolean(IntPtr L, bool b) { lua_pushboolean(L, b ? 1 : 0); }
        public static void pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, (UIntPtr)b.Length);
        }
        public static void pushnil(IntPtr L) { lua_pushnil(L); }
        public static void pushvalue(IntPtr L, int idx) { lua_pushvalue(L, idx); }
        public static void remove(IntPtr L, int idx) { lua_remove(L, idx); }
        public static void setmetatable(IntPtr L, int idx) { lua_setmetatable(L, idx); }
        public static double tonumber(IntPtr L, int idx) { return lua_tonumber(L, idx); }
        public static bool toboolean(IntPtr L, int idx) { return lua_toboolean(L, idx) != 0; }
        public static string tostring(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero) return null;
            return Marshal.PtrToStringUTF8(p, (int)len);
        }
        public static IntPtr objlen(IntPtr L, int idx) { return lua_objlen(L, idx); }
        public static int pcall(IntPtr L, int nargs, int nresults, int errfunc) { return lua_pcall(L, nargs, nresults, errfunc); }
        public static int type(IntPtr L, int idx) { return lua_type(L, idx); }
        public static bool istable(IntPtr L, int idx) { return lua_type(L, idx) == (int)LuaValueType.Table; }
        public static bool isnil(IntPtr L, int idx) { return lua_type(L, idx) == (int)LuaValueType.Nil; }
        public static bool isfunction(IntPtr L, int idx) { return lua_type(L, idx) == (int)LuaValueType.Function; }
        public static bool isboolean(IntPtr L, int idx) { return lua_type(L, idx) == (int)LuaValueType.Boolean; }
        public static bool isnumber(IntPtr L, int idx) { return lua_isnumber(L, idx) != 0; }
        public static bool isstring(IntPtr L, int idx) { return lua_isstring(L, idx) != 0; }
    }

    public static class LuaLibEx
    {
        public static byte[] ASCIIEncode(string s) { return Encoding.ASCII.GetBytes(s); }
        public static void pushbuffer(IntPtr L, byte[] b) { LuaCoreLib.lua_pushlstring(L, b, (UIntPtr)b.Length); }
    }

    public static class LuaDef
    {
        public const int LUA_MULTRET = -1;
    }

    public enum LuaThreadStatus
    {
        LUA_OK = 0,
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    // Lua 5.1 type tags (lua_type).
    public enum LuaValueType
    {
        None = -1,
        Nil = 0,
        Boolean = 1,
        LightUserData = 2,
        Number = 3,
        String = 4,
        Table = 5,
        Function = 6,
        UserData = 7,
        Thread = 8,
    }
}
