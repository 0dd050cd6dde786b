/*
 * Converts a MatchInfo to and from a Lua table with camel-case keys. Nested values become nested
 * tables: the ball position through the Vector2 helpers, and the two arrays as Lua sequences that
 * start at 1. PushToLua leaves the built table on top of the stack. PopFromLua reads from a table
 * at a given index, with -1 meaning the top, and leaves the stack as it found it.
 */
using System;
using UnityEngine;
using Valvalor.LuaLib;

namespace ActionLayer
{
	public static class MatchInfoExtension
	{
		private static byte[] breakReason = LuaLibEx.ASCIIEncode("breakReason");
		private static byte[] ballPosition = LuaLibEx.ASCIIEncode("ballPosition");
		private static byte[] displayTimeOffset = LuaLibEx.ASCIIEncode("displayTimeOffset");
		private static byte[] stoppageTime = LuaLibEx.ASCIIEncode("stoppageTime");
		private static byte[] playerScore = LuaLibEx.ASCIIEncode("playerScore");
		private static byte[] opponentScore = LuaLibEx.ASCIIEncode("opponentScore");
		private static byte[] playerShootOutScore = LuaLibEx.ASCIIEncode("playerShootOutScore");
		private static byte[] opponentShootOutScore = LuaLibEx.ASCIIEncode("opponentShootOutScore");
		private static byte[] isPlayerOnNorth = LuaLibEx.ASCIIEncode("isPlayerOnNorth");
		private static byte[] isGoal = LuaLibEx.ASCIIEncode("isGoal");
		private static byte[] goalAthleteId = LuaLibEx.ASCIIEncode("goalAthleteId");
		private static byte[] foulAthlete = LuaLibEx.ASCIIEncode("foulAthlete");
		private static byte[] isDeployed = LuaLibEx.ASCIIEncode("isDeployed");
		private static byte[] stage = LuaLibEx.ASCIIEncode("stage");
		private static byte[] penaltyShootOutRound = LuaLibEx.ASCIIEncode("penaltyShootOutRound");
		private static byte[] toAthleteId = LuaLibEx.ASCIIEncode("toAthleteId");
		private static byte[] penaltyShootOutScore = LuaLibEx.ASCIIEncode("penaltyShootOutScore");

		/// <summary>
		/// Leaves one table on top of the stack. Enums go to Lua as numbers, flags as Lua booleans,
		/// and the arrays as sequence subtables.
		/// </summary>
		public static void PushToLua(this MatchInfo info, IntPtr l)
		{
			LuaCoreLib.newtable(l);

			LuaLibEx.pushbuffer(l, breakReason);
			// Enum values go through Int32 so that Lua sees their underlying number, and
			// PopFromLua casts them back the same way.
			LuaCoreLib.pushnumber(l, (Double)(Int32)info.BreakReason);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, ballPosition);
			info.BallPosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, displayTimeOffset);
			LuaCoreLib.pushnumber(l, (Double)info.DisplayTimeOffset);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, stoppageTime);
			LuaCoreLib.pushnumber(l, (Double)info.StoppageTime);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, playerScore);
			LuaCoreLib.pushnumber(l, (Double)info.PlayerScore);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, opponentScore);
			LuaCoreLib.pushnumber(l, (Double)info.OpponentScore);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, playerShootOutScore);
			LuaCoreLib.pushnumber(l, (Double)info.PlayerShootOutScore);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, opponentShootOutScore);
			LuaCoreLib.pushnumber(l, (Double)info.OpponentShootOutScore);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, isPlayerOnNorth);
			// Booleans go to Lua as real Lua booleans, not as 0 or 1, and are read back with
			// toboolean.
			LuaCoreLib.pushboolean(l, info.IsPlayerOnNorth);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, isGoal);
			LuaCoreLib.pushboolean(l, info.IsGoal);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, goalAthleteId);
			LuaCoreLib.pushnumber(l, (Double)info.GoalAthleteId);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, foulAthlete);
			LuaCoreLib.pushnumber(l, (Double)info.FoulAthlete);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, isDeployed);
			LuaCoreLib.pushboolean(l, info.IsDeployed);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, stage);
			LuaCoreLib.pushnumber(l, (Double)(Int32)info.Stage);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, penaltyShootOutRound);
			LuaCoreLib.pushnumber(l, (Double)info.PenaltyShootOutRound);
			LuaCoreLib.settable(l, -3);

			// Builds a nested table. During the loop the stack is outer table, key, inner table,
			// so settable(-3) inside the loop writes into the inner table.
			LuaLibEx.pushbuffer(l, toAthleteId);
			LuaCoreLib.newtable(l);
			for (Int32 i = 0; i < info.ToAthleteId.Length; i++)
			{
				// Lua sequences start at 1, so C# element 0 is stored at key 1; the array [7, 9]
				// becomes {7, 9}.
				LuaCoreLib.pushnumber(l, (Double)(i + 1));
				LuaCoreLib.pushnumber(l, (Double)info.ToAthleteId[i]);
				LuaCoreLib.settable(l, -3);
			}
			// With the inner table filled, the stack is again outer table, key, value, so this
			// settable stores the subtable in the outer table.
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, penaltyShootOutScore);
			LuaCoreLib.newtable(l);
			// A null shoot-out array still produces a key, holding an empty table, so Lua never
			// sees nil for penaltyShootOutScore.
			if (info.PenaltyShootOutScore != null)
			{
				for (Int32 i = 0; i < info.PenaltyShootOutScore.Length; i++)
				{
					LuaCoreLib.pushnumber(l, (Double)(i + 1));
					LuaCoreLib.pushnumber(l, (Double)(Int32)info.PenaltyShootOutScore[i]);
					LuaCoreLib.settable(l, -3);
				}
			}

			LuaCoreLib.settable(l, -3);
		}

		/// <summary>
		/// Reads the MatchInfo back from the table at index; -1 means the table is already on top.
		/// Every field is looked up by key, so the order of the reads does not have to match the
		/// order of the pushes.
		/// </summary>
		public static MatchInfo PopFromLua(IntPtr l, Int32 index)
		{
			if (index != -1)
			{
				// The copy makes every lookup use -2 for the table, whatever index the caller
				// passed.
				LuaCoreLib.pushvalue(l, index);
			}
			MatchInfo info = new MatchInfo();

			LuaLibEx.pushbuffer(l, breakReason);
			LuaCoreLib.gettable(l, -2);
			// The cast does not check the number against the enum's defined values, so any integer
			// from Lua becomes a MatchBreakReason.
			info.BreakReason = (MatchBreakReason)(Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, ballPosition);
			LuaCoreLib.gettable(l, -2);
			// The nested vector table is read while it is on top, at -1, and the pop that follows
			// removes it, so the info table is back at -1.
			info.BallPosition = Vector2Extension.PopFromLua(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, displayTimeOffset);
			LuaCoreLib.gettable(l, -2);
			info.DisplayTimeOffset = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, stoppageTime);
			LuaCoreLib.gettable(l, -2);
			info.StoppageTime = (Single)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, playerScore);
			LuaCoreLib.gettable(l, -2);
			info.PlayerScore = (Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, opponentScore);
			LuaCoreLib.gettable(l, -2);
			info.OpponentScore = (Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, playerShootOutScore);
			LuaCoreLib.gettable(l, -2);
			info.PlayerShootOutScore = (Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, opponentShootOutScore);
			LuaCoreLib.gettable(l, -2);
			info.OpponentShootOutScore = (Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, isPlayerOnNorth);
			LuaCoreLib.gettable(l, -2);
			info.IsPlayerOnNorth = LuaCoreLib.toboolean(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, isGoal);
			LuaCoreLib.gettable(l, -2);
			info.IsGoal = LuaCoreLib.toboolean(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, goalAthleteId);
			LuaCoreLib.gettable(l, -2);
			info.GoalAthleteId = (Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, foulAthlete);
			LuaCoreLib.gettable(l, -2);
			info.FoulAthlete = (Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, stage);
			LuaCoreLib.gettable(l, -2);
			info.Stage = (MatchStage)(Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, isDeployed);
			LuaCoreLib.gettable(l, -2);
			info.IsDeployed = LuaCoreLib.toboolean(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, penaltyShootOutRound);
			LuaCoreLib.gettable(l, -2);
			info.PenaltyShootOutRound = (Int32)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, toAthleteId);
			LuaCoreLib.gettable(l, -2);
			// objlen gives the sequence length, and the C# array is sized from it. A table {7, 9}
			// gives length 2 and the array [7, 9].
			Int32 length = LuaCoreLib.objlen(l, -1).ToInt32();
			info.ToAthleteId = new Int32[length];
			for (Int32 i = 0; i < length; i++)
			{
				// Inside the loop the sequence table is at -1; once the number key is pushed it is
				// at -2, which is where gettable looks.
				LuaCoreLib.pushnumber(l, (Double)(i + 1));
				LuaCoreLib.gettable(l, -2);
				info.ToAthleteId[i] = (Int32)LuaCoreLib.tonumber(l, -1);
				LuaCoreLib.pop(l, 1);
			}
			// Removes the sequence table, so the info table is on top again for the next key.
			LuaCoreLib.pop(l, 1);

			LuaLibEx.pushbuffer(l, penaltyShootOutScore);
			LuaCoreLib.gettable(l, -2);
			length = LuaCoreLib.objlen(l, -1).ToInt32();
			info.PenaltyShootOutScore = new PenaltyShootOutScore[length];
			for (Int32 i = 0; i < length; i++)
			{
				LuaCoreLib.pushnumber(l, (Double)(i + 1));
				LuaCoreLib.gettable(l, -2);
				// Each shoot-out entry comes back as a number and is cast to the enum, just as
				// PushToLua sent it.
				info.PenaltyShootOutScore[i] = (PenaltyShootOutScore)(Int32)LuaCoreLib.tonumber(l, -1);
				LuaCoreLib.pop(l, 1);
			}
			LuaCoreLib.pop(l, 1);

			// Pops only the copy pushed on entry; a table passed at -1 stays for the caller to
			// remove.
			if (index != -1)
			{
				LuaCoreLib.pop(l, 1);
			}

			return info;
		}
	}
}
