/*
 * Describes a shot's flight by its start and end positions, a control point and a flight duration.
 * It converts this to a Lua table whose position fields are nested tables built by the Vector3
 * PushToLua.
 */
using Valvalor.LuaLib;
using System;
using UnityEngine;

namespace ActionLayer
{
    public struct ShootPath
    {
        public Vector3 startPosition;
        public Vector3 endPosition;
        public Vector3 controlPoint;
        public float flyDuration;

        /// <summary>
        /// Neither ToString nor the Lua table includes these.
        /// </summary>
        public Vector3 ProjectedStartPoint;
        public Vector3 ProjectedEndPoint;

        public override string ToString()
        {
            return string.Format("Shoot Path [ start position: {0}, end position: {1}, control point: {2}, fly duration: {3}]",
                startPosition.ToFormatString(), endPosition.ToFormatString(), controlPoint.ToFormatString(), flyDuration);
        }
    }

    public static class ShootPathExtension
    {
        private static byte[] startPosition = LuaLibEx.ASCIIEncode("startPosition");
        private static byte[] endPosition = LuaLibEx.ASCIIEncode("endPosition");
        private static byte[] controlPoint = LuaLibEx.ASCIIEncode("controlPoint");
        private static byte[] flyDuration = LuaLibEx.ASCIIEncode("flyDuration");

        /// <summary>
        /// Leaves one new table on the stack. Unlike the vector conversions, it sets no metatable.
        /// </summary>
        public static void PushToLua(this ShootPath shootPath, IntPtr l)
        {
            LuaCoreLib.newtable(l);

            LuaLibEx.pushbuffer(l, startPosition);
            // The nested push must leave exactly one table on top for settable at -3 to store it
            // under the key.
            shootPath.startPosition.PushToLua(l);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, endPosition);
            shootPath.endPosition.PushToLua(l);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, controlPoint);
            shootPath.controlPoint.PushToLua(l);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, flyDuration);
            LuaCoreLib.pushnumber(l, shootPath.flyDuration);
            LuaCoreLib.settable(l, -3);
        }
    }
}
