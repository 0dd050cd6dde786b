/*
 * Defines a small value type holding a time, an id and four rate values, and copies it into a Lua
 * table under the same six key names.
 */
using System;
using Valvalor.LuaLib;
using UnityEngine;

namespace ActionLayer
{
    public struct AthleteEffect
    {
        public float Time;
        public int Id;
        public float InterceptRate;
        public float StealRate;
        public float InfluenceRate;
        public float SaveRate;

        /// <summary>
        /// Only Time and Id appear in the text and the four rates are left out, e.g. Time 1.5 and
        /// Id 3 give "[ time: 1.5, id: 3 ]".
        /// </summary>
        public override string ToString()
        {
            return string.Format("[ time: {0}, id: {1} ]", Time, Id);
        }
    }

    public static class AthleteEffectExtension
    {
        private static readonly byte[] Time = LuaLibEx.ASCIIEncode("Time");
        private static readonly byte[] Id = LuaLibEx.ASCIIEncode("Id");
        private static readonly byte[] InterceptRate = LuaLibEx.ASCIIEncode("InterceptRate");
        private static readonly byte[] StealRate = LuaLibEx.ASCIIEncode("StealRate");
        private static readonly byte[] InfluenceRate = LuaLibEx.ASCIIEncode("InfluenceRate");
        private static readonly byte[] SaveRate = LuaLibEx.ASCIIEncode("SaveRate");

        /// <summary>
        /// Every field, including the int Id, becomes a Lua number under its own key, and the new
        /// table is left on top of the stack for the caller.
        /// </summary>
        public static void PushToLua(this AthleteEffect athleteEffect, System.IntPtr l)
        {   
            LuaCoreLib.newtable(l);
            
			LuaLibEx.pushbuffer(l, Time);
			LuaCoreLib.pushnumber(l, athleteEffect.Time);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, Id);
			LuaCoreLib.pushnumber(l, athleteEffect.Id);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, InterceptRate);
			LuaCoreLib.pushnumber(l, athleteEffect.InterceptRate);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, StealRate);
			LuaCoreLib.pushnumber(l, athleteEffect.StealRate);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, InfluenceRate);
			LuaCoreLib.pushnumber(l, athleteEffect.InfluenceRate);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, SaveRate);
			LuaCoreLib.pushnumber(l, athleteEffect.SaveRate);
			LuaCoreLib.settable(l, -3);
        }
    }
}
