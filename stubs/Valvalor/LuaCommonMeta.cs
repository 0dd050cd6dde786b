// Stand-in for the Lua runtime's common value metadata: reads and writes the boxed struct a Lua value table holds.
using System;

namespace Valvalor.LuaLib
{
    public static class LuaCommonMeta
    {
        /// <summary>
        /// A struct lives in Lua as a table holding its boxed value under a hidden key. GetLua
        /// returns that value (or the object behind an object userdata, else null); SetData
        /// replaces it, which is how the hubs' setters write a changed copy back.
        /// </summary>
        public class LuaTransCommon
        {
            public static readonly LuaTransCommon Instance = new LuaTransCommon();

            public object GetLua(IntPtr l, int index)
            {
                return LuaHub.ObjectAt(l, index);
            }

            public void SetData(IntPtr l, int index, object val)
            {
                LuaHub.SetBox(l, index, val);
            }
        }
    }
}
