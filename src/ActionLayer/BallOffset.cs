/*
 * Carries a ball offset with its delta and normalized time, and writes it into a new Lua table
 * left on top of the stack, keyed by the field names.
 */
using System;
using UnityEngine;
using Valvalor.LuaLib;

namespace ActionLayer
{
	[Serializable]
	public struct BallOffset
	{
		public Vector3 offset;
		public float deltaTime;
		public float normalizedTime;
		
		public override string ToString ()
		{
			return string.Format ("[ offset: {0}, delta time: {1}, normalized time: {2} ]", offset, deltaTime, normalizedTime);
		}
	}

	public static class BallOffsetExtension
	{
		private static byte[] offset = LuaLibEx.ASCIIEncode("offset");
		private static byte[] deltaTime = LuaLibEx.ASCIIEncode("deltaTime");
		private static byte[] normalizedTime = LuaLibEx.ASCIIEncode("normalizedTime");

		public static void PushToLua (this BallOffset ballOffset, IntPtr l)
		{
			LuaCoreLib.newtable(l);
			LuaLibEx.pushbuffer(l, BallOffsetExtension.offset);
			// Vector3Extension must push exactly one value here, or the settable at -3 below would
			// miss the table.
			Vector3Extension.PushToLua (ballOffset.offset, l);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallOffsetExtension.deltaTime);
			LuaCoreLib.pushnumber(l, ballOffset.deltaTime);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallOffsetExtension.normalizedTime);
			LuaCoreLib.pushnumber(l, ballOffset.normalizedTime);
			LuaCoreLib.settable(l, -3);
		}
	}
}
