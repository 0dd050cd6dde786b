/*
 * Converts a HeadIKAction to and from a Lua table on the stack of the Lua state l, one named key
 * per field. PushToLua builds a new table and leaves it on top of the stack. PopFromLua reads the
 * same keys back from a table that is already on the stack. Both methods share the cached key
 * buffers below, so a key renamed in one place changes it for both directions and for the Lua
 * scripts that read or write those tables.
 */
using System;
using Valvalor.LuaLib;

namespace ActionLayer
{
	public static class HeadIKActionExtension
	{
		/// <summary>
		/// Key names are encoded to ASCII bytes once, in static fields, and reused on every call
		/// instead of being encoded per field each time.
		/// </summary>
		private static byte[] ikType = LuaLibEx.ASCIIEncode("ikType");
		private static byte[] weight = LuaLibEx.ASCIIEncode("weight");
		private static byte[] startWeight = LuaLibEx.ASCIIEncode("startWeight");
		private static byte[] targetWeight = LuaLibEx.ASCIIEncode("targetWeight");
		private static byte[] bodyWeight = LuaLibEx.ASCIIEncode("bodyWeight");
		private static byte[] headWeight = LuaLibEx.ASCIIEncode("headWeight");
		private static byte[] eyesWeight = LuaLibEx.ASCIIEncode("eyesWeight");
		private static byte[] clampWeight = LuaLibEx.ASCIIEncode("clampWeight");
		private static byte[] targetId = LuaLibEx.ASCIIEncode("targetId");
		private static byte[] startTime = LuaLibEx.ASCIIEncode("startTime");
		private static byte[] duration = LuaLibEx.ASCIIEncode("duration");
		private static byte[] lookSmoother = LuaLibEx.ASCIIEncode("lookSmoother");

		/// <summary>
		/// Net stack effect is one: the filled table is left on top for the caller to store, pass
		/// or pop. Every field uses the same three steps: push the key, push the value, then
		/// settable.
		/// </summary>
		public static void PushToLua(this HeadIKAction ikAction, IntPtr l)
		{
			// The table is created first so that it sits beneath each key and value pair, which is
			// where settable(-3) expects it.
			LuaCoreLib.newtable(l);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.ikType);
			// Integer fields are passed to Lua as doubles. PopFromLua casts them back with
			// (Int32), which truncates, so a script that writes 2.7 here is read back as 2.
			LuaCoreLib.pushnumber(l, (Double)(Int32)ikAction.ikType);
			// The stack is now table, key, value, so the table is at -3; settable pops the key and
			// the value and leaves the table on top for the next field.
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.weight);
			LuaCoreLib.pushnumber(l, (Double)ikAction.weight);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.startWeight);
			LuaCoreLib.pushnumber(l, (Double)ikAction.startWeight);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.targetWeight);
			LuaCoreLib.pushnumber(l, (Double)ikAction.targetWeight);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.bodyWeight);
			LuaCoreLib.pushnumber(l, (Double)ikAction.bodyWeight);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.headWeight);
			LuaCoreLib.pushnumber(l, (Double)ikAction.headWeight);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.eyesWeight);
			LuaCoreLib.pushnumber(l, (Double)ikAction.eyesWeight);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.clampWeight);
			LuaCoreLib.pushnumber(l, (Double)ikAction.clampWeight);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.targetId);
			LuaCoreLib.pushnumber(l, (Double)(Int32)ikAction.targetId);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.startTime);
			LuaCoreLib.pushnumber(l, (Double)ikAction.startTime);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.duration);
			LuaCoreLib.pushnumber(l, (Double)ikAction.duration);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.lookSmoother);
			LuaCoreLib.pushnumber(l, (Double)ikAction.lookSmoother);
			LuaCoreLib.settable(l, -3);

		}

		/// <summary>
		/// Reads the table at index and returns a new HeadIKAction. An index of -1 means the table
		/// is already on top. Other indices are relative to the stack as it is on entry, because
		/// the copy below is pushed before anything else.
		/// </summary>
		public static HeadIKAction PopFromLua(IntPtr l, Int32 index)
		{
			// Copying the table to the top keeps every lookup below at -2 whatever index was
			// passed. For example, with index 3 the copy is pushed, each key sits at -1 above it,
			// and the copy is popped at the end.
			if (index != -1)
			{
				LuaCoreLib.pushvalue(l, index);
			}
			HeadIKAction ikAction = new HeadIKAction();

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.ikType);
			// gettable replaces the key on top with the table's value for it, so the stack is
			// table, value and the value is read at -1.
			LuaCoreLib.gettable(l, -2);
			ikAction.ikType = (Int32)LuaCoreLib.tonumber(l, -1);
			// Popping the value puts the table back on top, ready for the next key's lookup at -2.
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.weight);
			LuaCoreLib.gettable(l, -2);
			ikAction.weight = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.startWeight);
			LuaCoreLib.gettable(l, -2);
			ikAction.startWeight = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.targetWeight);
			LuaCoreLib.gettable(l, -2);
			ikAction.targetWeight = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.bodyWeight);
			LuaCoreLib.gettable(l, -2);
			ikAction.bodyWeight = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.headWeight);
			LuaCoreLib.gettable(l, -2);
			ikAction.headWeight = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.eyesWeight);
			LuaCoreLib.gettable(l, -2);
			ikAction.eyesWeight = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.clampWeight);
			LuaCoreLib.gettable(l, -2);
			ikAction.clampWeight = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.targetId);
			LuaCoreLib.gettable(l, -2);
			ikAction.targetId = (Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.startTime);
			LuaCoreLib.gettable(l, -2);
			ikAction.startTime = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.duration);
			LuaCoreLib.gettable(l, -2);
			ikAction.duration = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, HeadIKActionExtension.lookSmoother);
			LuaCoreLib.gettable(l, -2);
			ikAction.lookSmoother = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			// Only the copy pushed on entry is removed. When index is -1, the caller's table stays
			// on the stack and the caller must pop it.
			if (index != -1)
			{
				LuaCoreLib.pop(l, 1);
			}
			return ikAction;
		}
	}
}
