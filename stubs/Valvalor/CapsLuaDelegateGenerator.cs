// Stand-in for the Lua framework's delegate wrapper types, named only by the ahead-of-time list in src (never called).
namespace Valvalor.LuaLib
{
    public static class CapsLuaDelegateGenerator
    {
        public class FuncLuaWrapper<R> { }
        public class FuncLuaWrapper<R, T1> { }
        public class FuncLuaWrapper<R, T1, T2> { }
        public class FuncLuaWrapper<R, T1, T2, T3> { }
        public class FuncLuaWrapper<R, T1, T2, T3, T4> { }
        public class FuncLuaWrapper<R, T1, T2, T3, T4, T5> { }
        public class ActionLuaWrapper<T1> { }
        public class ActionLuaWrapper<T1, T2> { }
        public class ActionLuaWrapper<T1, T2, T3> { }
    }
}
