/*
 * Converts a Unity Quaternion to and from a Lua table with x, y, z and w number fields. PushToLua
 * leaves one new table on the stack with the metatable stored under QuaternionLua attached.
 * PopFromLua reads the four fields from the table at the given index and restores the stack
 * height.
 */
using Valvalor.LuaLib;
using UnityEngine;
using System;

namespace ActionLayer
{
    public static class QuaternionExtension
    {
        private static byte[] x = LuaLibEx.ASCIIEncode("x");
        private static byte[] y = LuaLibEx.ASCIIEncode("y");
        private static byte[] z = LuaLibEx.ASCIIEncode("z");
        private static byte[] w = LuaLibEx.ASCIIEncode("w");
        private static byte[] QuaternionLua = LuaLibEx.ASCIIEncode("QuaternionLua");

        public static void PushToLua(this Quaternion quaternion, IntPtr l)
        {
            LuaCoreLib.newtable(l);

            LuaLibEx.pushbuffer(l, x);
            LuaCoreLib.pushnumber(l, quaternion.x);
            // settable at -3 pops the key and value, so the table is back on top for the next
            // field.
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, y);
            LuaCoreLib.pushnumber(l, quaternion.y);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, z);
            LuaCoreLib.pushnumber(l, quaternion.z);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, w);
            LuaCoreLib.pushnumber(l, quaternion.w);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, QuaternionLua);
            // Replaces the key with the value stored under QuaternionLua in the table at index
            // -10002. setmetatable then pops that value and attaches it to the new table, now at
            // -2.
            LuaCoreLib.gettable(l, -10002);
            LuaCoreLib.setmetatable(l, -2);
        }

        public static Quaternion PopFromLua(IntPtr l, int index)
        {
            if (index != -1)
            {
                // A copy on top keeps the table at -2 under each pushed key, and the matching pop
                // below removes it.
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

            LuaLibEx.pushbuffer(l, z);
            LuaCoreLib.gettable(l, -2);
            float zValue = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);

            LuaLibEx.pushbuffer(l, w);
            LuaCoreLib.gettable(l, -2);
            float wValue = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);

            if (index != -1)
            {
                LuaCoreLib.pop(l, 1);
            }
            // The components are used as read, without normalizing.
            return new Quaternion(xValue, yValue, zValue, wValue);
        }
    }
}
