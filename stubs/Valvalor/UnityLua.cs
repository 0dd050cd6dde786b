// Stand-in for the Lua framework's main-thread state: UnityLua.GlobalLua, made on first use.
using Valvalor.LuaWrap;

namespace Valvalor.UnityFramework
{
    public class BaseLua : LuaState
    {
    }

    public static class UnityLua
    {
        static BaseLua globalLua;

        /// <summary>
        /// Made on first use (on the main thread) and set up as UnityLuaSimple.Init sets up its
        /// state: hub-bound types and the project's Lua scripts are reachable.
        /// </summary>
        public static BaseLua GlobalLua
        {
            get
            {
                if (globalLua == null)
                {
                    globalLua = new BaseLua();
                    Valvalor.LuaExt.Assembly2Lua.Init(globalLua.L);
                    Valvalor.LuaExt.Json2Lua.Init(globalLua.L);
                    Valvalor.LuaExt.LuaFramework.Init(globalLua.L);
                }
                return globalLua;
            }
        }

        /// <summary>
        /// Closes the main state, so the next use makes a fresh one. Per-state data (hub metatables,
        /// the object cache) lives in the state's own registry, so nothing else is left to clear.
        /// </summary>
        public static void Reset()
        {
            if (globalLua != null)
            {
                globalLua.Dispose();
                globalLua = null;
            }
        }
    }
}
