/*
 * Holds one pass choice (a receiver onfieldId, a target position, a success probability, a type
 * string and a skill id) and passes it to Lua as a table. The skill is sent as a string looked up
 * through SkillMap.
 */
using System;
using MatchPlayer;
using UnityEngine;
using Valvalor.LuaLib;

namespace ActionLayer
{
	[Serializable]
	public struct ManualPass
	{
		public Int32 onfieldId;
		public Vector2 targetPosition;
		public float successProbability;
		public string type;
		public Int32 skillId;
		public override string ToString()
		{
			return string.Format("[ onfieldId: {0}, targetPosition: {1}, successProbability: {2}, type: {3} ]", this.onfieldId, this.targetPosition, this.successProbability, this.type);
		}

	}

	public static class ManualPassExtension
	{

		private static byte[] onfieldId = LuaLibEx.ASCIIEncode("onfieldId");
		private static byte[] targetPosition = LuaLibEx.ASCIIEncode("targetPosition");
		private static byte[] successProbability = LuaLibEx.ASCIIEncode("successProbability");
		private static byte[] type = LuaLibEx.ASCIIEncode("type");
		private static byte[] skillId = LuaLibEx.ASCIIEncode("skillId");

		/// <summary>
		/// Builds one table on top of the stack with onfieldId, targetPosition, successProbability
		/// and type, plus skillId when a skill string exists.
		/// </summary>
		public static void PushToLua(this ManualPass manualPass, IntPtr l)
		{
			LuaCoreLib.newtable(l);

			LuaLibEx.pushbuffer(l, ManualPassExtension.onfieldId);
			LuaCoreLib.pushnumber(l, (Double)manualPass.onfieldId);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, ManualPassExtension.targetPosition);
			manualPass.targetPosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, ManualPassExtension.successProbability);
			LuaCoreLib.pushnumber(l, (Double)manualPass.successProbability);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, ManualPassExtension.type);
			// The type field is passed to Lua as a string value, not as a number.
			LuaCoreLib.pushstring(l, manualPass.type);
			LuaCoreLib.settable(l, -3);

			// A null result from SkillMap leaves skillId unset, so Lua reads nil for that key.
			String skillString = SkillMap.GetSkillString(manualPass.skillId);
			if (skillString != null)
			{
				LuaLibEx.pushbuffer(l, ManualPassExtension.skillId);
				LuaCoreLib.pushstring(l, skillString);
				LuaCoreLib.settable(l, -3);
			}
		}
	}

}
