/*
 * Copies a manual-operation record into a Lua table: the shoot flag, an optional skill string, a
 * count, and two 1-based Lua arrays built from the record's dribble and pass entries.
 */
using Valvalor.LuaLib;

namespace ActionLayer
{
    public static class ManualOperateExtension
    {
		private static byte[] manualOperateTimes = LuaLibEx.ASCIIEncode("manualOperateTimes");
		private static byte[] isShootEnabled = LuaLibEx.ASCIIEncode("isShootEnabled");
		private static byte[] shootEnabledSkillId = LuaLibEx.ASCIIEncode ("shootEnabledSkillId");
		private static byte[] dribbleList = LuaLibEx.ASCIIEncode("dribbleList");
		private static byte[] passList = LuaLibEx.ASCIIEncode ("passList");

		public static void PushToLua(this AthleteAction.ManualOperate manualOperate, System.IntPtr l)
		{   
			LuaCoreLib.newtable(l);
			
			LuaLibEx.pushbuffer(l, isShootEnabled);
			LuaCoreLib.pushboolean(l, manualOperate.isShootEnabled);
			LuaCoreLib.settable(l, -3);
			
			// The skill key is written only when SkillMap returns a string; on null the table has
			// no shootEnabledSkillId entry, which Lua reads as nil.
			string skillString = SkillMap.GetSkillString(manualOperate.shootEnabledSkillId);
			if (skillString != null)
			{
				LuaLibEx.pushbuffer(l, shootEnabledSkillId);
				LuaCoreLib.pushstring(l, skillString);
				LuaCoreLib.settable(l, -3);
			}

			LuaLibEx.pushbuffer(l, manualOperateTimes);
			LuaCoreLib.pushnumber(l, manualOperate.manualOperateTimes);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, dribbleList);
			// The inner list sits at -1 with its key below it, so inside the loop settable(l, -3)
			// fills the list, and the settable after the loop stores the list in the outer table.
			LuaCoreLib.newtable(l);
			// Indices run from 1 to dribbleCount to match Lua arrays, e.g. a count of 2 gives
			// entries [1] and [2]; a count of 0 or less leaves the list empty.
			for (int i = 1; i <= manualOperate.dribbleCount; ++i)
			{
				LuaCoreLib.pushnumber(l, i);
				manualOperate.GetManualDribble(i).PushToLua(l);
				LuaCoreLib.settable(l, -3);
			}
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, passList);
			LuaCoreLib.newtable(l);
			for (int i = 1; i <= manualOperate.passCount; ++i)
			{
				LuaCoreLib.pushnumber(l, i);
				manualOperate.GetManualPass(i).PushToLua(l);
				LuaCoreLib.settable(l, -3);
			}
			LuaCoreLib.settable(l, -3);
		}
    }
}
