/*
 * Copies a save record into a Lua table left on top of the stack. The save position and the shot's
 * start, control and end points become nested values, while the height, ids and probability become
 * numbers.
 */
using Valvalor.LuaLib;

namespace ActionLayer
{
	public static class SaveExtension
	{
		/// <summary>
		/// The key text is what Lua scripts read, so changing a string here renames that field on
		/// the Lua side.
		/// </summary>
		private static byte[] savePosition = LuaLibEx.ASCIIEncode ("savePosition");
		private static byte[] savePositionHeight = LuaLibEx.ASCIIEncode ("savePositionHeight");
		private static byte[] ikGoal = LuaLibEx.ASCIIEncode ("ikGoal");
		private static byte[] shootResult = LuaLibEx.ASCIIEncode ("shootResult");
		private static byte[] shooterAthleteId = LuaLibEx.ASCIIEncode ("shooterAthleteId");
		private static byte[] shootStartPosition = LuaLibEx.ASCIIEncode ("shootStartPosition");
		private static byte[] shootControlPoint = LuaLibEx.ASCIIEncode ("shootControlPoint");
		private static byte[] shootEndPosition = LuaLibEx.ASCIIEncode ("shootEndPosition");
		private static byte[] goalProbability = LuaLibEx.ASCIIEncode ("goalProbability");
		
		/// <summary>
		/// Each key is pushed before its value so settable(l, -3) finds the table, and each Vector3
		/// push must leave exactly one value for that index to hold.
		/// </summary>
		public static void PushToLua(this AthleteAction.Save save, System.IntPtr l)
		{   
			LuaCoreLib.newtable(l);
			
			LuaLibEx.pushbuffer(l, savePosition);
			save.savePosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, savePositionHeight);
			LuaCoreLib.pushnumber(l, save.savePositionHeight);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, ikGoal);
			// ikGoal and shootResult are enums pushed as their integer values, so Lua compares
			// them against numbers, not names.
			LuaCoreLib.pushnumber(l, (int)save.ikGoal);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, shootResult);
			LuaCoreLib.pushnumber(l, (int)save.shootResult);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, shooterAthleteId);
			LuaCoreLib.pushnumber(l, save.shooterAthleteId);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, shootStartPosition);
			save.shootStartPosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, shootControlPoint);
			save.shootControlPoint.PushToLua(l);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, shootEndPosition);
			save.shootEndPosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, goalProbability);
			LuaCoreLib.pushnumber(l, save.goalProbability);
			LuaCoreLib.settable(l, -3);
		}
	}
}
