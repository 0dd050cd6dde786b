/*
 * Builds a Lua table describing one athlete action. The table holds a numeric action-type entry
 * and, for the matching type, a nested table produced by that payload's own PushToLua. Key names
 * are ASCII byte arrays encoded once at class load and pushed with pushbuffer, so no call
 * re-encodes strings. On return the new table is left on top of the stack for the caller to store
 * or pass on.
 */
using Valvalor.LuaLib;
using UnityEngine;
using UnityEngine.UI;
using Athletic;

namespace ActionLayer
{
    public static class AthleteActionExtension
    {
        /// <summary>
        /// Each key is encoded once, when the class is first used, and reused on every push; the
        /// key text is the name Lua code reads from the table.
        /// </summary>
        private static byte[] athleteActionType = LuaLibEx.ASCIIEncode("athleteActionType");
        private static byte[] moveAction = LuaLibEx.ASCIIEncode("moveAction");
        private static byte[] dribbleAction = LuaLibEx.ASCIIEncode("dribbleAction");
        private static byte[] passAction = LuaLibEx.ASCIIEncode("passAction");
        private static byte[] shootAction = LuaLibEx.ASCIIEncode("shootAction");
        private static byte[] catchAction = LuaLibEx.ASCIIEncode("catchAction");
        private static byte[] interceptAction = LuaLibEx.ASCIIEncode("interceptAction");
        private static byte[] stealAction = LuaLibEx.ASCIIEncode("stealAction");
        private static byte[] saveAction = LuaLibEx.ASCIIEncode("saveAction");
        private static byte[] postShootAction = LuaLibEx.ASCIIEncode("postShootAction");
        private static byte[] manualOperateAction = LuaLibEx.ASCIIEncode("manualOperateAction");

        /// <summary>
        /// Leaves exactly one value, the new table, on the stack. Each settable(l, -3) relies on
        /// the table sitting directly below a pushed key and value, and settable pops that pair so
        /// the table is back on top for the next field.
        /// </summary>
        public static void PushToLua(this AthleteAction athleteAction, System.IntPtr l)
        {   
            LuaCoreLib.newtable(l);

			LuaLibEx.pushbuffer(l, athleteActionType);
			// The enum is pushed as its integer value, so Lua sees a number, not a name.
			LuaCoreLib.pushnumber(l, (int) athleteAction.athleteActionType);
			LuaCoreLib.settable(l, -3);

            // Only the payload matching the type is written; a type with no case here gives a
            // table holding just the type entry. Each nested PushToLua must push exactly one
            // value, or the -3 index no longer points at the table.
            switch (athleteAction.athleteActionType)
            {
                case AthleteAction.ActionType.Move:
                {
					LuaLibEx.pushbuffer(l, moveAction);
					athleteAction.moveAction.PushToLua(l);
                    LuaCoreLib.settable(l, -3);
                } break;

                case AthleteAction.ActionType.Dribble:
                {
					LuaLibEx.pushbuffer(l, dribbleAction);
					athleteAction.dribbleAction.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

                case AthleteAction.ActionType.Pass:
                {
					LuaLibEx.pushbuffer(l, passAction);
					athleteAction.passAction.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

                case AthleteAction.ActionType.Shoot:
                {
					LuaLibEx.pushbuffer(l, shootAction);
					athleteAction.shootAction.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

                case AthleteAction.ActionType.Catch:
                {
					LuaLibEx.pushbuffer(l, catchAction);
					athleteAction.catchAction.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

				case AthleteAction.ActionType.Intercept:
                {
					LuaLibEx.pushbuffer(l, interceptAction);
					athleteAction.interceptAction.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

                case AthleteAction.ActionType.Steal:
                {
					LuaLibEx.pushbuffer(l, stealAction);
					athleteAction.stealAction.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

                case AthleteAction.ActionType.Save:
                {
					LuaLibEx.pushbuffer(l, saveAction);
					athleteAction.saveAction.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

                case AthleteAction.ActionType.PostShoot:
                {
					LuaLibEx.pushbuffer(l, postShootAction);
					athleteAction.postShootAction.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

                case AthleteAction.ActionType.ManualOperate:
                {
					LuaLibEx.pushbuffer(l, manualOperateAction);
					athleteAction.manualOperateAction.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;
            }
        }
    }
}
