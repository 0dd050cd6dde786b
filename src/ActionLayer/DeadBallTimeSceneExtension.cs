/*
 * Reads a dead-ball scene description from a Lua table into a DeadBallTimeScene: a position and
 * rotation, an optional list of character actions, a list of camera action names and four optional
 * action strings. Each field is fetched the same way: push a pre-encoded key, call gettable on the
 * table one slot below it, convert the value and pop it. This keeps the table at -2 throughout.
 * Nested values are passed to Vector2Extension and CharacterActionExtension PopFromLua, which read
 * from the top of the stack.
 */
using System;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using UnityEngine;

namespace ActionLayer
{
    public static class DeadBallTimeSceneExtension
    {
        public static DeadBallTimeScene PopFromLua(IntPtr l, int index)
        {
            // When the table is not already on top, a copy is pushed so the relative indices below
            // (-1 for the value, -2 for the table) hold, and the copy is popped before returning.
            // With index -1 the caller's table is read in place and left on the stack.
            if (index != -1)
            {
                LuaCoreLib.pushvalue(l, index);
            }
            DeadBallTimeScene deadBallTimeScene = new DeadBallTimeScene();
            LuaLibEx.pushbuffer(l, scenePosition);
            LuaCoreLib.gettable(l, -2);
            deadBallTimeScene.scenePosition = Vector2Extension.PopFromLua(l, -1);
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, sceneRotation);
            LuaCoreLib.gettable(l, -2);
            deadBallTimeScene.sceneRotation = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, characterActions);
            LuaCoreLib.gettable(l, -2);
            if (!LuaCoreLib.isnil(l, -1))
            {
                // Lua arrays are 1-based, so entry i goes to slot i - 1, and a list of three
                // actions fills indices 0 to 2. Inside the loop each numeric key is looked up with
                // gettable at -2, which is the list table, not the scene table beneath it.
                int characterActionCount = LuaCoreLib.objlen(l, -1).ToInt32();
                deadBallTimeScene.characterActions = new CharacterAction[characterActionCount];
                for (int i = 1; i <= characterActionCount; i++)
                {
                    LuaCoreLib.pushnumber(l, (double)i);
                    LuaCoreLib.gettable(l, -2);
                    deadBallTimeScene.characterActions[i - 1] = CharacterActionExtension.PopFromLua(l, -1);
                    LuaCoreLib.pop(l, 1);
                }
            }
            else
            {
                // A nil list gives null, not an empty array.
                deadBallTimeScene.characterActions = null;
            }
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, cameraActions);
            LuaCoreLib.gettable(l, -2);
            // Camera action names are read with the same 1-based loop, one string per entry.
            int cameraActionCount = LuaCoreLib.objlen(l, -1).ToInt32();
            deadBallTimeScene.cameraActions = new string[cameraActionCount];
            for (int j = 1; j <= cameraActionCount; j++)
            {
                LuaCoreLib.pushnumber(l, (double)j);
                LuaCoreLib.gettable(l, -2);
                deadBallTimeScene.cameraActions[j - 1] = LuaCoreLib.tostring(l, -1);
                LuaCoreLib.pop(l, 1);
            }
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, ballAction);
            LuaCoreLib.gettable(l, -2);
            // Each of the four trailing strings is set only when its key is present; a nil value
            // leaves the field at its default.
            if (!LuaCoreLib.isnil(l, -1))
            {
                deadBallTimeScene.ballAction = LuaCoreLib.tostring(l, -1);
            }
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, cardAction);
            LuaCoreLib.gettable(l, -2);
            if (!LuaCoreLib.isnil(l, -1))
            {
                deadBallTimeScene.cardAction = LuaCoreLib.tostring(l, -1);
            }
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, flagAction);
            LuaCoreLib.gettable(l, -2);
            if (!LuaCoreLib.isnil(l, -1))
            {
                deadBallTimeScene.flagAction = LuaCoreLib.tostring(l, -1);
            }
            LuaCoreLib.pop(l, 1);
            LuaLibEx.pushbuffer(l, boardAction);
            LuaCoreLib.gettable(l, -2);
            if (!LuaCoreLib.isnil(l, -1))
            {
                deadBallTimeScene.boardAction = LuaCoreLib.tostring(l, -1);
            }
            LuaCoreLib.pop(l, 1);
            if (index != -1)
            {
                LuaCoreLib.pop(l, 1);
            }
            return deadBallTimeScene;
        }

        private static byte[] scenePosition = LuaLibEx.ASCIIEncode("scenePosition");

        private static byte[] sceneRotation = LuaLibEx.ASCIIEncode("sceneRotation");

        private static byte[] characterActions = LuaLibEx.ASCIIEncode("characterActions");

        private static byte[] cameraActions = LuaLibEx.ASCIIEncode("cameraActions");

        private static byte[] ballAction = LuaLibEx.ASCIIEncode("ballAction");

        private static byte[] cardAction = LuaLibEx.ASCIIEncode("cardAction");

        private static byte[] flagAction = LuaLibEx.ASCIIEncode("flagAction");

        private static byte[] boardAction = LuaLibEx.ASCIIEncode("boardAction");
    }
}
