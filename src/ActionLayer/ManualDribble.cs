/*
 * Holds one dribble choice (an index, a target position, a success probability and a skill id) and
 * passes it to Lua as a table. The Lua table carries the skill as a string from SkillMap, not as
 * the number.
 */
using System;
using MatchPlayer;
using UnityEngine;
using Valvalor.LuaLib;

namespace ActionLayer
{
	[Serializable]
	public struct ManualDribble
	{
		public Int32 index;
		public Vector2 targetPosition;
		public float successProbability;
		public Int32 skillId;
		public override string ToString()
		{
			return string.Format("[ onfieldId: {0}, targetPosition: {1}, successProbability: {2} ]", this.index, this.targetPosition, this.successProbability);
		}

	}

	public static class ManualDribbleExtension
	{
		private static byte[] index = LuaLibEx.ASCIIEncode("index");
		private static byte[] targetPosition = LuaLibEx.ASCIIEncode("targetPosition");
		private static byte[] successProbability = LuaLibEx.ASCIIEncode("successProbability");
		private static byte[] skillId = LuaLibEx.ASCIIEncode("skillId");

		/// <summary>
		/// Pushes one table with index, targetPosition, successProbability and, when a skill string
		/// exists, skillId. The table is left on top of the stack.
		/// </summary>
		public static void PushToLua(this ManualDribble manualDribble, IntPtr l)
		{
			LuaCoreLib.newtable(l);

			LuaLibEx.pushbuffer(l, ManualDribbleExtension.index);
			LuaCoreLib.pushnumber(l, (Double)manualDribble.index);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, ManualDribbleExtension.targetPosition);
			// The vector pushes its own Lua value, which settable stores under targetPosition.
			manualDribble.targetPosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, ManualDribbleExtension.successProbability);
			LuaCoreLib.pushnumber(l, (Double)manualDribble.successProbability);
			LuaCoreLib.settable(l, -3);

			// When SkillMap gives null for the id, the skillId key is never set, so Lua sees it as
			// nil rather than as a number.
			String skillString = SkillMap.GetSkillString(manualDribble.skillId);
			if (skillString != null)
			{
				LuaLibEx.pushbuffer(l, ManualDribbleExtension.skillId);
				LuaCoreLib.pushstring(l, skillString);
				LuaCoreLib.settable(l, -3);
			}
		}
	}
}
