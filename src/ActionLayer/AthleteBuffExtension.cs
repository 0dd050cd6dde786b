/*
 * Copies an athlete buff into a fresh Lua table left on top of the stack, with one key per field
 * and keys pre-encoded as ASCII bytes.
 */
using Valvalor.LuaLib;

namespace ActionLayer
{
    public static class AthleteBuffExtension
    {
        /// <summary>
        /// Key names match the field names, so Lua code reads the buff with the same names as the
        /// C# type.
        /// </summary>
        private static readonly byte[] BuffId = LuaLibEx.ASCIIEncode("BuffId");
        private static readonly byte[] Time = LuaLibEx.ASCIIEncode("Time");
        private static readonly byte[] AthleteId = LuaLibEx.ASCIIEncode("AthleteId");
        private static readonly byte[] OnfieldId = LuaLibEx.ASCIIEncode("OnfieldId");
        private static readonly byte[] Value = LuaLibEx.ASCIIEncode("Value");
        private static readonly byte[] State = LuaLibEx.ASCIIEncode("State");
        private static readonly byte[] SkillId = LuaLibEx.ASCIIEncode("SkillId");
        private static readonly byte[] MarkedSkillId = LuaLibEx.ASCIIEncode("MarkedSkillId");

        /// <summary>
        /// Each step pushes a key and then a value, so the table is at -3 when settable stores the
        /// pair and pops both; the stack ends one table higher than it started.
        /// </summary>
        public static void PushToLua(this AthleteBuff athleteBuff, System.IntPtr l)
        {
            LuaCoreLib.newtable(l);

            LuaLibEx.pushbuffer(l, BuffId);
            LuaCoreLib.pushnumber(l, athleteBuff.BuffId);
            LuaCoreLib.settable(l, -3);

            LuaLibEx.pushbuffer(l, Time);
            LuaCoreLib.pushnumber(l, athleteBuff.Time);
            LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, AthleteId);
			LuaCoreLib.pushnumber(l, athleteBuff.AthleteId);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, OnfieldId);
			LuaCoreLib.pushnumber(l, athleteBuff.OnfieldId);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, Value);
			LuaCoreLib.pushnumber(l, athleteBuff.Value);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, State);
			LuaCoreLib.pushnumber(l, athleteBuff.State);
			LuaCoreLib.settable(l, -3);
            
			// The two skill identifiers are pushed as Lua strings, unlike the other fields, which
			// become numbers.
			LuaLibEx.pushbuffer(l, SkillId);
			LuaCoreLib.pushstring(l, athleteBuff.SkillId);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, MarkedSkillId);
			LuaCoreLib.pushstring(l, athleteBuff.MarkedSkillId);
			LuaCoreLib.settable(l, -3);
        }
    }
}
