/*
 * Copies an athlete skill record into a new Lua table left on top of the stack, with keys matching
 * the field names.
 */
using System;
using Valvalor.LuaLib;
using UnityEngine;

namespace ActionLayer
{
    public static class AthleteSkillExtension
    {
		/// <summary>
		/// Encoded once per class load and reused for every skill pushed.
		/// </summary>
		private static readonly byte[] Time = LuaLibEx.ASCIIEncode("Time");
		private static readonly byte[] OnfieldId = LuaLibEx.ASCIIEncode("OnfieldId");
		private static readonly byte[] SkillId = LuaLibEx.ASCIIEncode("SkillId");
		private static readonly byte[] TargetOnfieldId = LuaLibEx.ASCIIEncode("TargetOnfieldId");
		private static readonly byte[] Reserved1 = LuaLibEx.ASCIIEncode("Reserved1");
		private static readonly byte[] Reserved2 = LuaLibEx.ASCIIEncode("Reserved2");

		/// <summary>
		/// Each key and value are pushed so settable(l, -3) finds the table below them. SkillId is
		/// the one string field; the others, Reserved1 and Reserved2 included, are pushed as
		/// numbers.
		/// </summary>
		public static void PushToLua(this AthleteSkill athleteSkill, System.IntPtr l)
		{   
			LuaCoreLib.newtable(l);
			
			LuaLibEx.pushbuffer(l, Time);
			LuaCoreLib.pushnumber(l, athleteSkill.Time);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, OnfieldId);
			LuaCoreLib.pushnumber(l, athleteSkill.OnfieldId);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, SkillId);
			LuaCoreLib.pushstring(l, athleteSkill.SkillId);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, TargetOnfieldId);
			LuaCoreLib.pushnumber(l, athleteSkill.TargetOnfieldId);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, Reserved1);
			LuaCoreLib.pushnumber(l, athleteSkill.Reserved1);
			LuaCoreLib.settable(l, -3);
			
			LuaLibEx.pushbuffer(l, Reserved2);
			LuaCoreLib.pushnumber(l, athleteSkill.Reserved2);
			LuaCoreLib.settable(l, -3);
		}
    }
}
