/*
 * Holds one stretch of free ball flight (its time window, start point, initial velocity,
 * acceleration and cause) and moves it to and from a Lua table keyed by the field names. PushToLua
 * builds a new table and leaves it on top of the Lua stack. PopFromLua reads such a table by stack
 * index and pops everything it pushes itself. Vector fields go through Vector3Extension, so both
 * directions rely on it pushing or reading exactly one stack value.
 */
using UnityEngine;
using System;
using Valvalor.LuaLib;

namespace ActionLayer
{
	public struct BallFreeFly
	{
		public float startTime;
		public float endTime;
		public Vector3 startPosition;
		public Vector3 initialSpeed;
		public Vector3 acceleration;
		public BallFreeFlyType type;
		
		/// <summary>
		/// Lua receives this enum as its integer value, counted from 0 in declaration order, so
		/// reordering members changes what scripts see.
		/// </summary>
		public enum BallFreeFlyType
		{
			SaveFreeFly,
			HitCrossBarFreeFly,
			HitGoalPostFreeFly
		}
		
		public override string ToString ()
		{
			return string.Format ("[ start time: {0}, end time: {1}, start position: {2}, free fly type: {3}, initial speed: {4}, acceleration: {5} ]", 
			                       startTime, endTime, ActionLayerExtensition.ToFormatString(startPosition), type, 
			                      ActionLayerExtensition.ToFormatString(initialSpeed), ActionLayerExtensition.ToFormatString(acceleration));
		}
	}

	public static class BallFreeFlyExtension
	{
		/// <summary>
		/// Field names encoded once as the Lua table keys; inside this class a bare name such as
		/// startTime means this key array, not the struct field.
		/// </summary>
		private static byte[] startTime = LuaLibEx.ASCIIEncode("startTime");
		private static byte[] endTime = LuaLibEx.ASCIIEncode("endTime");
		private static byte[] startPosition = LuaLibEx.ASCIIEncode("startPosition");
		private static byte[] initialSpeed = LuaLibEx.ASCIIEncode("initialSpeed");
		private static byte[] acceleration = LuaLibEx.ASCIIEncode("acceleration");
		private static byte[] type = LuaLibEx.ASCIIEncode("type");

		public static void PushToLua (this BallFreeFly ballFreeFly, IntPtr l)
		{
			LuaCoreLib.newtable(l);
			LuaLibEx.pushbuffer(l, BallFreeFlyExtension.startTime);
			LuaCoreLib.pushnumber(l, ballFreeFly.startTime);
			// With the key at -2 and the value at -1, the new table sits at -3; settable stores
			// the pair there and pops both, so each field repeats the same push, push, set
			// pattern.
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallFreeFlyExtension.endTime);
			LuaCoreLib.pushnumber(l, ballFreeFly.endTime);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallFreeFlyExtension.startPosition);
			Vector3Extension.PushToLua (ballFreeFly.startPosition, l);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallFreeFlyExtension.initialSpeed);
			Vector3Extension.PushToLua (ballFreeFly.initialSpeed, l);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallFreeFlyExtension.acceleration);
			Vector3Extension.PushToLua (ballFreeFly.acceleration, l);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallFreeFlyExtension.type);
			LuaCoreLib.pushnumber(l, (int)ballFreeFly.type);
			LuaCoreLib.settable(l, -3);
		}

		public static BallFreeFly PopFromLua (IntPtr l, int index)
		{
			// Copies the table to the top so the -2 lookups below reach it; at -1 it is already on
			// top, and the matching pop at the end runs only when a copy was made.
			if (index != -1) {
				LuaCoreLib.pushvalue(l, index);
			}
			BallFreeFly ballFreeFly = new BallFreeFly();
			LuaLibEx.pushbuffer(l, startTime);
			LuaCoreLib.gettable(l, -2);
			ballFreeFly.startTime = (float)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, endTime);
			LuaCoreLib.gettable(l, -2);
			ballFreeFly.endTime = (float)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, startPosition);
			LuaCoreLib.gettable(l, -2);
			ballFreeFly.startPosition = Vector3Extension.PopFromLua (l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, initialSpeed);
			LuaCoreLib.gettable(l, -2);
			ballFreeFly.initialSpeed = Vector3Extension.PopFromLua (l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, acceleration);
			LuaCoreLib.gettable(l, -2);
			ballFreeFly.acceleration = Vector3Extension.PopFromLua (l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, type);
			LuaCoreLib.gettable(l, -2);
			// The number is truncated to int before the enum cast, so 1.7 becomes 1
			// (HitCrossBarFreeFly); the cast does no range check.
			ballFreeFly.type = (BallFreeFly.BallFreeFlyType)(int)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);
			if (index != -1) {
				LuaCoreLib.pop(l, 1);
			}
			return ballFreeFly;
		}
	}
}
