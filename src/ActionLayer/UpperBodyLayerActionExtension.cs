/*
 * Reads an upper-body layer action from a Lua table's actionName string and transitionPercent
 * number. The table at the given index stays in place, and the stack returns to its prior height.
 */
using Valvalor.LuaLib;
using System;

namespace ActionLayer
{
    public static class UpperBodyLayerActionExtension
    {
        private static byte[] actionName = LuaLibEx.ASCIIEncode("actionName");
        private static byte[] transitionPercent = LuaLibEx.ASCIIEncode("transitionPercent");

        public static UpperBodyLayerAction PopFromLua(IntPtr l, int index)
        {
            if (index != -1)
            {
                LuaCoreLib.pushvalue(l, index);
            }
            UpperBodyLayerAction action = new UpperBodyLayerAction();

            LuaLibEx.pushbuffer(l, actionName);
            LuaCoreLib.gettable(l, -2);
            action.actionName = LuaCoreLib.tostring(l, -1);
            LuaCoreLib.pop(l, 1);

            LuaLibEx.pushbuffer(l, transitionPercent);
            LuaCoreLib.gettable(l, -2);
            // The Lua number is narrowed to float, and the percent gets no range check.
            action.transitionPercent = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);

            if( index != -1)
            {
                LuaCoreLib.pop(l, 1);
            }
            return action;
        }
    }
}
