/*
 * Converts a match key frame to and from a Lua table with time, matchEvent, matchInfo and
 * matchStatsJson fields. The key names are encoded once into the static buffers below and reused
 * on every call. PushToLua leaves one new table on the stack, and PopFromLua leaves the stack at
 * the height it found.
 */
using Valvalor.LuaLib;
using System;

namespace ActionLayer
{
    public static class MatchKeyFrameExtension
    {
        private static byte[] time = LuaLibEx.ASCIIEncode("time");
        private static byte[] matchEvent = LuaLibEx.ASCIIEncode("matchEvent");
        private static byte[] matchInfo = LuaLibEx.ASCIIEncode("matchInfo");
        private static byte[] matchStatsJson = LuaLibEx.ASCIIEncode("matchStatsJson");

        public static void PushToLua(this MatchKeyFrame frame, IntPtr l)
        {
            LuaCoreLib.newtable(l);

            LuaLibEx.pushbuffer(l, time);
            LuaCoreLib.pushnumber(l, frame.Time);
            // The key is at -2 and the value at -1, so the table is at -3. settable pops both and
            // leaves the table on top for the next field.
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, matchEvent);
            LuaCoreLib.pushnumber(l, (int)frame.MatchEvent);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, matchInfo);
            // The nested push must leave exactly one value on top, or the settable below stores
            // the wrong slot.
            frame.MatchInfo.PushToLua(l);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, matchStatsJson);
            LuaCoreLib.pushstring(l, frame.MatchStatsJson);
            LuaCoreLib.settable(l, -3);           
        }

        public static MatchKeyFrame PopFromLua(IntPtr l, int index)
        {
            if (index != -1)
            {
                // Copies the table to the top so that it sits at -2 after each key is pushed, and
                // the pop at the end removes the copy. With -1 the table is already on top, so
                // nothing is copied.
                LuaCoreLib.pushvalue(l, index);
            }
            MatchKeyFrame frame = new MatchKeyFrame();

            LuaLibEx.pushbuffer(l, time);
            LuaCoreLib.gettable(l, -2);
            frame.Time = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);

            LuaLibEx.pushbuffer(l, matchEvent);
            LuaCoreLib.gettable(l, -2);
            // The number is truncated to int before the enum cast, so 3.7 becomes 3.
            frame.MatchEvent = (MatchEventType)(int)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);

            LuaLibEx.pushbuffer(l, matchInfo);
            LuaCoreLib.gettable(l, -2);
            frame.MatchInfo = MatchInfoExtension.PopFromLua(l, -1);
            LuaCoreLib.pop(l, 1);

            LuaLibEx.pushbuffer(l, matchStatsJson);
            LuaCoreLib.gettable(l, -2);
            frame.MatchStatsJson = LuaCoreLib.tostring(l, -1);
            LuaCoreLib.pop(l, 1);

            if (index != -1)
            {
                LuaCoreLib.pop(l, 1);
            }
            return frame;
        }
    }
}
