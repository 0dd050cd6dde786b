/*
 * Converts a Unity Vector2 to and from a Lua table with x and y fields. Pushing attaches the
 * metatable stored under Vector2Lua, and reading leaves the stack as it was.
 */
using Valvalor.LuaLib;
using UnityEngine;
using System;


namespace ActionLayer
{
    public static class Vector2Extension
    {
        private static byte[] x = LuaLibEx.ASCIIEncode("x");
        private static byte[] y = LuaLibEx.ASCIIEncode("y");
        private static byte[] Vector2Lua = LuaLibEx.ASCIIEncode("Vector2Lua");

        public static void PushToLua(this Vector2 vector, IntPtr l)
        {
            LuaCoreLib.newtable(l);

            LuaLibEx.pushbuffer(l, x);
            LuaCoreLib.pushnumber(l, vector.x);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, y);
            LuaCoreLib.pushnumber(l, vector.y);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, Vector2Lua);
            // Replaces the key with its value from the table at index -10002, and setmetatable
            // then pops that value onto the new vector table below.
            LuaCoreLib.gettable(l, -10002);
            LuaCoreLib.setmetatable(l, -2);
        }

        public static Vector2 PopFromLua(IntPtr l, int index)
        {
            if (index != -1)
            {
                // Copying the table to the top keeps it at -2 while each key is looked up. With -1
                // the copy is skipped because the table is already there.
                LuaCoreLib.pushvalue(l, index);
            }

            LuaLibEx.pushbuffer(l, x);
            LuaCoreLib.gettable(l, -2);
            float xValue = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);

            LuaLibEx.pushbuffer(l, y);
            LuaCoreLib.gettable(l, -2);
            float yValue = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);

            if (index != -1)
            {
                LuaCoreLib.pop(l, 1);
            }
            return new Vector2(xValue, yValue);
        }
    }
}
