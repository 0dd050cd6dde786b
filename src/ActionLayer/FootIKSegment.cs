/*
 * Describes one leg of foot IK motion as a straight move between two 2D positions over a span of
 * normalized animation time, and builds it from a Lua table. Update maps a normalized time to a
 * position on that span, and ToString formats the segment for logging.
 */
using System;
using UnityEngine;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;

namespace ActionLayer
{
    public struct FootIKSegment
    {
        public float startNormalizedTime;

        public Vector2 startPosition;

        public float endNormalizedTime;

        public Vector2 endPosition;

        public Vector2 Update(float normalizedTime)
        {
            // Times at or before the start return the start position and times at or after the end
            // return the end position, as judged by ActionUtils.CmpF; only times strictly between
            // the two are interpolated.
            if (ActionUtils.CmpF(normalizedTime, this.startNormalizedTime) <= 0)
            {
                return this.startPosition;
            }
            if (ActionUtils.CmpF(normalizedTime, this.endNormalizedTime) >= 0)
            {
                return this.endPosition;
            }
            // Linear blend by elapsed fraction. For example, start 0.2 at (0,0) and end 0.6 at
            // (4,0) with time 0.4 give (0.4-0.2)/(0.6-0.2) = 0.5, which returns (2,0).
            return Vector2.Lerp(this.startPosition, this.endPosition, (normalizedTime - this.startNormalizedTime) / (this.endNormalizedTime - this.startNormalizedTime));
        }

        public override string ToString()
        {
            return string.Format("[ start normalized time: {0}, start position: {1}, end normalized time: {2}, end position: {3} ]", new object[]
            {
                this.startNormalizedTime,
                this.startPosition.ToVector3().ToFormatString(),
                this.endNormalizedTime,
                this.endPosition.ToVector3().ToFormatString()
            });
        }
    }

    public static class FootIKSegmentExtension
    {
        public static FootIKSegment PopFromLua(IntPtr l, int index)
        {
            // Same stack protocol as the other PopFromLua readers: copy the table to the top if
            // needed, then for each key push it, call gettable at -2, convert and pop, and restore
            // the stack at the end.
            if (index != -1)
            {
                LuaCoreLib.pushvalue(l, index);
            }
            FootIKSegment footIKSegment = new FootIKSegment();
            LuaLibEx.pushbuffer(l, startNormalizedTime);
            LuaCoreLib.gettable(l, -2);
            footIKSegment.startNormalizedTime = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, startPosition);
            LuaCoreLib.gettable(l, -2);
            footIKSegment.startPosition = Vector2Extension.PopFromLua(l, -1);
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, endNormalizedTime);
            LuaCoreLib.gettable(l, -2);
            footIKSegment.endNormalizedTime = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, endPosition);
            LuaCoreLib.gettable(l, -2);
            footIKSegment.endPosition = Vector2Extension.PopFromLua(l, -1);
            LuaCoreLib.pop(l, 1);
            if (index != -1)
            {
                LuaCoreLib.pop(l, 1);
            }
            return footIKSegment;
        }

        private static byte[] startNormalizedTime = LuaLibEx.ASCIIEncode("startNormalizedTime");

        private static byte[] startPosition = LuaLibEx.ASCIIEncode("startPosition");

        private static byte[] endNormalizedTime = LuaLibEx.ASCIIEncode("endNormalizedTime");

        private static byte[] endPosition = LuaLibEx.ASCIIEncode("endPosition");
    }
}
