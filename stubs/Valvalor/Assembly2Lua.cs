// Stand-in for the Lua runtime's assembly export: makes every hub-bound C# type reachable from Lua by its full name.
using System;
using System.Collections.Generic;
using Valvalor.LuaLib;

namespace Valvalor.LuaExt
{
    public static class Assembly2Lua
    {
        /// <summary>
        /// For each type with a generated hub, sets a global path of tables (one per namespace
        /// part and enclosing type), e.g. ActionLayer.DataProvider or GameHub, whose leaf reads
        /// static fields and methods through the hub and constructs through _Ctor when called.
        /// </summary>
        public static void Init(IntPtr l)
        {
            var hubs = HubRegistry.Bound();
            var parts = new List<string[]>();
            foreach (var hub in hubs)
                parts.Add(hub._Type.FullName.Split('.', '+'));
            var order = new int[hubs.Count];
            for (int i = 0; i < order.Length; i++)
                order[i] = i;
            // Enclosing types first, so a nested type goes into its outer type's table.
            Array.Sort(order, (a, b) => parts[a].Length.CompareTo(parts[b].Length));
            foreach (int i in order)
            {
                LuaCoreLib.pushvalue(l, LuaCoreLib.LUA_GLOBALSINDEX);
                foreach (string part in parts[i])
                {
                    LuaCoreLib.pushstring(l, part);
                    LuaCoreLib.lua_rawget(l, -2);
                    if (!LuaCoreLib.istable(l, -1))
                    {
                        LuaCoreLib.pop(l, 1);
                        LuaCoreLib.newtable(l);
                        LuaCoreLib.pushstring(l, part);
                        LuaCoreLib.pushvalue(l, -2);
                        LuaCoreLib.lua_rawset(l, -4);
                    }
                    LuaCoreLib.remove(l, -2);
                }
                LuaHub.PushMeta(l, hubs[i], 't');
                LuaCoreLib.setmetatable(l, -2);
                LuaCoreLib.pop(l, 1);
            }

            // The engine's types have no generated hubs; the UnityEngine table finds them by name
            // on first use, e.g. UnityEngine.GameObject("Label").
            LuaCoreLib.getglobal(l, "UnityEngine");
            if (!LuaCoreLib.istable(l, -1))
            {
                LuaCoreLib.pop(l, 1);
                LuaCoreLib.newtable(l);
                LuaCoreLib.pushvalue(l, -1);
                LuaCoreLib.setglobal(l, "UnityEngine");
            }
            LuaCoreLib.newtable(l);
            LuaCoreLib.pushcfunction(l, engineIndex);
            LuaCoreLib.setfield(l, -2, "__index");
            LuaCoreLib.setmetatable(l, -2);
            LuaCoreLib.pop(l, 1);
        }

        static readonly LuaCoreLib.CFunction engineIndex = EngineIndex;

        // __index of the UnityEngine table: stack (table, name); the type's static table is kept in it.
        static int EngineIndex(IntPtr l)
        {
            Type type = typeof(UnityEngine.Object).Assembly.GetType("UnityEngine." + LuaCoreLib.tostring(l, 2));
            if (type == null)
                return 0;
            LuaCoreLib.newtable(l);
            LuaHub.PushMeta(l, HubRegistry.Get(type), 't');
            LuaCoreLib.setmetatable(l, -2);
            LuaCoreLib.pushvalue(l, 2);
            LuaCoreLib.pushvalue(l, -2);
            LuaCoreLib.lua_rawset(l, 1);
            return 1;
        }
    }
}
