/*
 * Creates one global Lua state and runs each binding initializer on its raw handle, in a fixed
 * order. GlobalLua is null until Init runs, and calling Init again replaces it.
 */
using UnityEngine;

namespace Valvalor.UnityFramework
{
    public static class UnityLuaSimple
    {
        public static Valvalor.LuaWrap.LuaState GlobalLua = null;
        public static void Init()
        {
            GlobalLua = new Valvalor.LuaWrap.LuaState();
            Valvalor.LuaExt.Assembly2Lua.Init(GlobalLua.L);
            Valvalor.LuaExt.Json2Lua.Init(GlobalLua.L);
            Valvalor.LuaExt.LuaFramework.Init(GlobalLua.L);
            ActionLayer.DataProvider.Init(GlobalLua.L);
            WrapRegister.Init(GlobalLua.L);
        }
    }

}
