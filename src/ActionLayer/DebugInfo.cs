/*
 * Carries per-character debug data (time, id, positions, an optional polyline and text) and writes
 * the id and text to Lua. InitDrawLine must run before points are added, because a default struct
 * has a null DrawLine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;

namespace ActionLayer
{
    public struct DebugInfo
    {
        public float Time;

        public int OnfieldId;

        public Vector2 Position;

        public Vector2 TargetPosition;

        public Vector2 TowardPosition;

        public List<Vector2> DrawLine;

        public string DrawText;

        public Vector3 GetTargetPosition()
        {
            return this.TargetPosition.ToVector3();
        }

        public Vector3 GetTowardPosition()
        {
            return this.TowardPosition.ToVector3();
        }

        public void InitDrawLine()
        {
            this.DrawLine = new List<Vector2>();
        }
    }

    public static class DebugInfoExtension
    {
        public static void PushToLua(this DebugInfo debugInfo, IntPtr l)
        {
            // The new table is left on the stack for the caller. Each settable at -3 targets it
            // because the key and value sit above it.
            LuaCoreLib.newtable(l);
            LuaLibEx.pushbuffer(l, DebugInfoExtension.onfieldId);
            LuaCoreLib.pushnumber(l, (double)debugInfo.OnfieldId);
            LuaCoreLib.settable(l, -3);
            // An empty or null text adds no key, so Lua sees drawText as nil.
            if (!string.IsNullOrEmpty(debugInfo.DrawText))
            {
                LuaLibEx.pushbuffer(l, DebugInfoExtension.drawText);
                LuaCoreLib.pushstring(l, debugInfo.DrawText);
                LuaCoreLib.settable(l, -3);
            }
        }

        private static byte[] drawText = LuaLibEx.ASCIIEncode("drawText");

        private static byte[] onfieldId = LuaLibEx.ASCIIEncode("onfieldId");
    }
}
