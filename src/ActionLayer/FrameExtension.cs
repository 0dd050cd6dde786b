/*
 * Holds one sampled pose: a time, a 2D position and a 2D facing. It converts these to Unity
 * vectors and a rotation, and writes them to Lua as a new table keyed time, position and rotation.
 */
using UnityEngine;
using System;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;

namespace ActionLayer
{
    [Serializable]
    public struct Frame
    {
        public bool isNormalPlayOnStart;

        public float time;

        public Vector2 position;

        public Vector2 rotation;

        public override string ToString()
        {
            return string.Format("[ position: {0}, rotation: {1}, time: {2} ]", this.GetPosition(), this.rotation, this.time);
        }

        public Vector3 GetPosition()
        {
            return this.position.ToVector3();
        }

        public Quaternion GetRotation()
        {
            // A zero facing vector gives LookRotation no direction to look along, so the identity
            // rotation is returned.
            if (this.rotation == Vector2.zero)
            {
                return Quaternion.identity;
            }
            return Quaternion.LookRotation(this.rotation.ToVector3());
        }
    }

    public static class FrameExtension
    {
        public static void PushToLua(this Frame frame, IntPtr l)
        {
            // The new table stays on the stack. Each settable at -3 targets it because the key and
            // value sit above it. isNormalPlayOnStart is not written.
            LuaCoreLib.newtable(l);
            LuaLibEx.pushbuffer(l, FrameExtension.time);
            LuaCoreLib.pushnumber(l, (double)frame.time);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, FrameExtension.position);
            frame.position.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, FrameExtension.rotation);
            frame.rotation.PushToLua(l);
            LuaCoreLib.settable(l, -3);
        }

        private static byte[] time = LuaLibEx.ASCIIEncode("time");

        private static byte[] position = LuaLibEx.ASCIIEncode("position");

        private static byte[] rotation = LuaLibEx.ASCIIEncode("rotation");
    }
}
