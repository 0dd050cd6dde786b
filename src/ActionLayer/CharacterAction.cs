/*
 * Describes one character's part in a scene: an action name, a 2D position, a rotation, a
 * support-role flag, and optional left and right foot IK segment lists. PopFromLua reads it from a
 * Lua table, looking up each field by key against a table it keeps on top of the stack. It hands
 * the position to Vector2Extension and each IK entry to FootIKSegmentExtension, and pops
 * everything it pushes itself.
 */
using UnityEngine;
using System;
using System.Text;
using Valvalor.LuaLib;

namespace ActionLayer
{
	public struct CharacterAction
	{
		public int id;
		public string action;
		public Vector2 position;
		public float rotation;
		public bool isSupportRole;
		public FootIKSegment[] leftFootIK;
		public FootIKSegment[] rightFootIK;

		public override string ToString ()
		{
			StringBuilder sb = new StringBuilder();
			// The 2D position goes through ToVector3 only so it can use the shared vector
			// formatting.
			sb.Append ("id: " + id + ", action: " + action + ", position: " + ActionLayer.ActionLayerExtensition.ToFormatString(ActionLayer.ActionLayerExtensition.ToVector3(position)) + ", rotation: " + rotation + ", is support role: " + isSupportRole);

			// A null list is left out of the text entirely, while an empty one still prints as
			// "left foot ik: { }".
			if (leftFootIK != null) {
				sb.Append (", left foot ik: {");
				for (int i = 0; i < leftFootIK.Length; i++) {
					sb.Append (" ").Append (leftFootIK[i]);
				}
				sb.Append (" }");
			}
			
			if (rightFootIK != null) {
				sb.Append (", right foot ik: {");
				for (int i = 0; i < rightFootIK.Length; i++) {
					sb.Append (" ").Append (rightFootIK[i]);
				}
				sb.Append (" }");
			}
			
			return sb.ToString();
		}
	}

	public static class CharacterActionExtension
	{
		private static byte[] id = LuaLibEx.ASCIIEncode("id");
		private static byte[] action = LuaLibEx.ASCIIEncode("action");
		private static byte[] position = LuaLibEx.ASCIIEncode("position");
		private static byte[] rotation = LuaLibEx.ASCIIEncode("rotation");
		private static byte[] isSupportRole = LuaLibEx.ASCIIEncode("isSupportRole");
		private static byte[] leftFootIK = LuaLibEx.ASCIIEncode("leftFootIK");
		private static byte[] rightFootIK = LuaLibEx.ASCIIEncode("rightFootIK");

		public static ActionLayer.CharacterAction PopFromLua (IntPtr l, int index)
		{
			if (index != -1) {
				LuaCoreLib.pushvalue(l, index);
			}
			CharacterAction characterAction = new ActionLayer.CharacterAction();
			LuaLibEx.pushbuffer(l, id);
			LuaCoreLib.gettable(l, -2);
			characterAction.id = (int)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, action);
			LuaCoreLib.gettable(l, -2);
			characterAction.action = LuaCoreLib.tostring(l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, position);
			LuaCoreLib.gettable(l, -2);
			characterAction.position = Vector2Extension.PopFromLua (l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, rotation);
			LuaCoreLib.gettable(l, -2);
			characterAction.rotation = (float)LuaCoreLib.tonumber(l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, isSupportRole);
			LuaCoreLib.gettable(l, -2);
			characterAction.isSupportRole = LuaCoreLib.toboolean(l, -1);
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, CharacterActionExtension.leftFootIK);
			LuaCoreLib.gettable(l, -2);
			// A missing list stays null rather than becoming an empty array, so callers can tell
			// an absent list from an empty one.
			if (!LuaCoreLib.isnil(l, -1)) {
				int listlen = LuaCoreLib.objlen(l, -1).ToInt32();
				characterAction.leftFootIK = new FootIKSegment[listlen];
				// Lua lists are 1-based: with a length of 3, keys 1, 2 and 3 fill slots 0, 1 and
				// 2, and the list table sits at -2 once each index is pushed.
				for (int i = 1; i <= listlen; i++) {
					LuaCoreLib.pushnumber(l, (double)i);
					LuaCoreLib.gettable(l, -2);
					characterAction.leftFootIK[i - 1] = FootIKSegmentExtension.PopFromLua (l, -1);
					LuaCoreLib.pop(l, 1);
				}
			} else {
				characterAction.leftFootIK = null;
			}
			// Removes the list, or nil, fetched for this field, so the source table is back at -2
			// for the next key.
			LuaCoreLib.pop(l, 1);
			LuaLibEx.pushbuffer(l, CharacterActionExtension.rightFootIK);
			LuaCoreLib.gettable(l, -2);
			if (!LuaCoreLib.isnil(l, -1)) {
				int listlen = LuaCoreLib.objlen(l, -1).ToInt32();
				characterAction.rightFootIK = new FootIKSegment[listlen];
				for (int i = 1; i <= listlen; i++) {
					LuaCoreLib.pushnumber(l, (double)i);
					LuaCoreLib.gettable(l, -2);
					characterAction.rightFootIK[i - 1] = FootIKSegmentExtension.PopFromLua (l, -1);
					LuaCoreLib.pop(l, 1);
				}
			} else {
				characterAction.rightFootIK = null;
			}
			LuaCoreLib.pop(l, 1);
			if (index != -1) {
				LuaCoreLib.pop(l, 1);
			}
			return characterAction;
		}
	}
}
