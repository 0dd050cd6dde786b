// Stand-in for the Lua runtime's value bridge: C# values to Lua values and back, the object/value metatables, and the hub bases for engine types.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Valvalor.LuaLib
{
    /// <summary>
    /// How C# values look from Lua:
    /// - null → nil; bool, string as such; numbers and enums → Lua numbers.
    /// - Vector2/Vector3/Quaternion → {x,y[,z[,w]]} with the global Vector2Lua/Vector3Lua/QuaternionLua
    ///   metatable (as ActionLayer's Vector*Extension build them); Vector4 → {x,y,z,w}; Color → {r,g,b,a}.
    /// - arrays → sequences 1..n (copies).
    /// - other structs → a table holding the boxed value under a hidden key, with its hub's metatable.
    /// - objects → a userdata holding a handle into a shared object table, one per object and state
    ///   (so the same object reads back as, and compares equal to, itself), with its hub's metatable.
    /// - delegates → a Lua function invoking them.
    /// Fields, properties and methods are reached through the type's hub (LuaTypeHub).
    /// </summary>
    public static class LuaHub
    {
        public static class LuaHubC
        {
            public static bool Ready;
        }

        public class TypeHubPrecompiled_UnityEngine_MonoBehaviour : LuaTypeHub.TypeHubCommonPrecompiled
        {
            public TypeHubPrecompiled_UnityEngine_MonoBehaviour(Type type) : base(type)
            {
            }
        }

        public class TypeHubPrecompiled_UnityEngine_UI_BaseMeshEffect : LuaTypeHub.TypeHubCommonPrecompiled
        {
            public TypeHubPrecompiled_UnityEngine_UI_BaseMeshEffect(Type type) : base(type)
            {
            }
        }

        public class TypeHubPrecompiled_UnityEngine_EventSystems_EventTrigger : LuaTypeHub.TypeHubCommonPrecompiled
        {
            public TypeHubPrecompiled_UnityEngine_EventSystems_EventTrigger(Type type) : base(type)
            {
            }
        }

        public class TypeHubPrecompiled_CapsUnityLuaBehavEx : LuaTypeHub.TypeHubCommonPrecompiled
        {
            public TypeHubPrecompiled_CapsUnityLuaBehavEx(Type type) : base(type)
            {
            }
        }

        /// <summary>pcall message handler: returns the error message followed by debug.traceback.</summary>
        public static readonly LuaCoreLib.CFunction LuaFuncOnError = OnError;

        const int TNone = -1, TNil = 0, TBoolean = 1, TNumber = 3, TString = 4, TTable = 5, TFunction = 6, TUserData = 7;

        static readonly LuaCoreLib.CFunction instanceIndex = InstanceIndex;
        static readonly LuaCoreLib.CFunction instanceNewIndex = InstanceNewIndex;
        static readonly LuaCoreLib.CFunction typeIndex = TypeIndex;
        static readonly LuaCoreLib.CFunction typeNewIndex = TypeNewIndex;
        static readonly LuaCoreLib.CFunction typeCall = TypeCall;
        static readonly LuaCoreLib.CFunction handleGc = HandleGc;
        static readonly LuaCoreLib.CFunction handleEq = HandleEq;
        static readonly LuaCoreLib.CFunction toString = ToLuaString;

        // Key of the boxed value inside a value table: a unique light userdata.
        static readonly IntPtr BoxKey = Marshal.AllocHGlobal(1);
        static readonly byte[] kHubId = LuaLibEx.ASCIIEncode("__hubid");
        static readonly byte[] kHandle = LuaLibEx.ASCIIEncode("__hubh");
        const string ObjCache = "Valvalor.objcache";

        public static void LogError(IntPtr l, Exception e)
        {
            try
            {
                UnityEngine.Debug.LogError(e);
            }
            catch
            {
            }
        }

        #region C# → Lua

        public static void PushLua<T>(this IntPtr l, T val)
        {
            PushLua(l, (object)val);
        }

        public static void PushLua(this IntPtr l, object o)
        {
            if (o == null)
            {
                LuaCoreLib.pushnil(l);
                return;
            }
            if (o is string)
            {
                LuaCoreLib.pushstring(l, (string)o);
                return;
            }
            if (o is bool)
            {
                LuaCoreLib.pushboolean(l, (bool)o);
                return;
            }
            if (o is IntPtr)
            {
                LuaCoreLib.lua_pushlightuserdata(l, (IntPtr)o);
                return;
            }
            Type t = o.GetType();
            if (t.IsEnum || t.IsPrimitive || o is decimal)
            {
                LuaCoreLib.pushnumber(l, Convert.ToDouble(o));
                return;
            }
            if (o is Vector2)
            {
                var v = (Vector2)o;
                PushFields(l, "Vector2Lua", "x", v.x, "y", v.y);
            }
            else if (o is Vector3)
            {
                var v = (Vector3)o;
                PushFields(l, "Vector3Lua", "x", v.x, "y", v.y, "z", v.z);
            }
            else if (o is Quaternion)
            {
                var q = (Quaternion)o;
                PushFields(l, "QuaternionLua", "x", q.x, "y", q.y, "z", q.z, "w", q.w);
            }
            else if (o is Vector4)
            {
                var v = (Vector4)o;
                PushFields(l, null, "x", v.x, "y", v.y, "z", v.z, "w", v.w);
            }
            else if (o is Color)
            {
                var c = (Color)o;
                PushFields(l, null, "r", c.r, "g", c.g, "b", c.b, "a", c.a);
            }
            else if (o is Array)
            {
                var a = (Array)o;
                LuaCoreLib.lua_createtable(l, a.Length, 0);
                for (int i = 0; i < a.Length; i++)
                {
                    PushLua(l, a.GetValue(i));
                    LuaCoreLib.lua_rawseti(l, -2, i + 1);
                }
            }
            else if (o is Delegate)
            {
                LuaCoreLib.pushcfunction(l, new DelegateCall((Delegate)o).Call);
            }
            else if (o is StackValue)
            {
                LuaCoreLib.pushvalue(l, ((StackValue)o).Index);
            }
            else if (t.IsValueType)
            {
                HubRegistry.Get(t).PushLua(l, o);
            }
            else
            {
                PushLuaObject(l, o);
            }
        }

        static void PushFields(IntPtr l, string meta, params object[] kv)
        {
            LuaCoreLib.lua_createtable(l, 0, kv.Length / 2);
            for (int i = 0; i < kv.Length; i += 2)
            {
                LuaCoreLib.pushstring(l, (string)kv[i]);
                LuaCoreLib.pushnumber(l, (float)kv[i + 1]);
                LuaCoreLib.lua_rawset(l, -3);
            }
            if (meta != null)
            {
                LuaCoreLib.getglobal(l, meta);
                LuaCoreLib.setmetatable(l, -2);
            }
        }

        /// <summary>Pushes a class instance as its (per-state cached) userdata.</summary>
        public static void PushLuaObject(IntPtr l, object o)
        {
            if (o == null)
            {
                LuaCoreLib.pushnil(l);
                return;
            }
            PushObjCache(l);
            // A cached userdata holds a reference, so its handle cannot be reused meanwhile.
            int h = Handles.Find(o);
            if (h >= 0)
            {
                LuaCoreLib.lua_rawgeti(l, -1, h);
                if (!LuaCoreLib.isnil(l, -1))
                {
                    LuaCoreLib.remove(l, -2);
                    return;
                }
                LuaCoreLib.pop(l, 1);
            }
            h = Handles.Ref(o, true);
            NewHandle(l, h);
            PushMeta(l, HubRegistry.Get(o.GetType()), 'o');
            LuaCoreLib.setmetatable(l, -2);
            LuaCoreLib.pushvalue(l, -1);
            LuaCoreLib.lua_rawseti(l, -3, h);
            LuaCoreLib.remove(l, -2);
        }

        /// <summary>What TypeHubBase.PushLua does for its own type; never calls back into a hub.</summary>
        internal static void PushByHub(IntPtr l, LuaTypeHub.TypeHubBase hub, object val)
        {
            if (val == null)
                LuaCoreLib.pushnil(l);
            else if (hub._Type.IsEnum)
                LuaCoreLib.pushnumber(l, Convert.ToDouble(val));
            else if (hub._Type.IsValueType)
                PushValue(l, hub, val);
            else
                PushLuaObject(l, val);
        }

        /// <summary>Pushes a new value table holding a copy of the boxed struct.</summary>
        internal static void PushValue(IntPtr l, LuaTypeHub.TypeHubBase hub, object val)
        {
            LuaCoreLib.newtable(l);
            AttachBox(l, LuaCoreLib.gettop(l), RuntimeHelpers.GetObjectValue(val));
            PushMeta(l, hub, 'v');
            LuaCoreLib.setmetatable(l, -2);
        }

        static void AttachBox(IntPtr l, int table, object val)
        {
            LuaCoreLib.lua_pushlightuserdata(l, BoxKey);
            NewHandle(l, Handles.Ref(val, false));
            PushMeta(l, null, 'b');
            LuaCoreLib.setmetatable(l, -2);
            LuaCoreLib.lua_rawset(l, table);
        }

        static void NewHandle(IntPtr l, int h)
        {
            IntPtr p = LuaCoreLib.lua_newuserdata(l, (UIntPtr)4);
            Marshal.WriteInt32(p, h);
        }

        static void PushObjCache(IntPtr l)
        {
            LuaCoreLib.getfield(l, LuaCoreLib.LUA_REGISTRYINDEX, ObjCache);
            if (LuaCoreLib.istable(l, -1))
                return;
            LuaCoreLib.pop(l, 1);
            LuaCoreLib.newtable(l);
            LuaCoreLib.newtable(l);
            LuaCoreLib.pushstring(l, "v");
            LuaCoreLib.setfield(l, -2, "__mode");
            LuaCoreLib.setmetatable(l, -2);
            LuaCoreLib.pushvalue(l, -1);
            LuaCoreLib.setfield(l, LuaCoreLib.LUA_REGISTRYINDEX, ObjCache);
        }

        /// <summary>
        /// Pushes the per-state metatable of a hub: 'o' object userdata, 'v' value table,
        /// 't' static type table, 'b' box userdata (hub null). Kept in the state's registry.
        /// </summary>
        internal static void PushMeta(IntPtr l, LuaTypeHub.TypeHubBase hub, char kind)
        {
            string name = "Valvalor." + kind + (hub == null ? "" : hub._Id.ToString());
            if (LuaCoreLib.luaL_newmetatable(l, name) == 0)
                return;
            if (hub != null)
            {
                LuaLibEx.pushbuffer(l, kHubId);
                LuaCoreLib.pushnumber(l, hub._Id);
                LuaCoreLib.lua_rawset(l, -3);
            }
            if (kind == 'o' || kind == 'b')
            {
                LuaLibEx.pushbuffer(l, kHandle);
                LuaCoreLib.pushboolean(l, true);
                LuaCoreLib.lua_rawset(l, -3);
                SetFn(l, "__gc", handleGc);
            }
            if (kind == 'o' || kind == 'v')
            {
                SetFn(l, "__index", instanceIndex);
                SetFn(l, "__newindex", instanceNewIndex);
                SetFn(l, "__tostring", toString);
            }
            if (kind == 'o')
                SetFn(l, "__eq", handleEq);
            if (kind == 't')
            {
                SetFn(l, "__index", typeIndex);
                SetFn(l, "__newindex", typeNewIndex);
                SetFn(l, "__call", typeCall);
            }
        }

        static void SetFn(IntPtr l, string name, LuaCoreLib.CFunction f)
        {
            LuaCoreLib.pushcfunction(l, f);
            LuaCoreLib.setfield(l, -2, name);
        }

        #endregion

        #region Lua → C#

        public static object GetLua(this IntPtr l, int index)
        {
            switch (LuaCoreLib.type(l, index))
            {
                case TBoolean: return LuaCoreLib.toboolean(l, index);
                case TNumber: return LuaCoreLib.tonumber(l, index);
                case TString: return LuaCoreLib.tostring(l, index);
                case TTable:
                case TUserData: return ObjectAt(l, index);
                default: return null;
            }
        }

        public static void GetLua<T>(this IntPtr l, int index, out T val)
        {
            object o = ToType(l, index, typeof(T));
            val = o == null ? default(T) : (T)o;
        }

        // Structs read into an existing value: a non-table leaves it unchanged.
        public static void GetLua(this IntPtr l, int index, ref Vector2 val)
        {
            if (LuaCoreLib.istable(l, index))
                val = (Vector2)ToType(l, index, typeof(Vector2));
        }

        public static void GetLua(this IntPtr l, int index, ref Vector3 val)
        {
            if (LuaCoreLib.istable(l, index))
                val = (Vector3)ToType(l, index, typeof(Vector3));
        }

        public static void GetLua(this IntPtr l, int index, ref Vector4 val)
        {
            if (LuaCoreLib.istable(l, index))
                val = (Vector4)ToType(l, index, typeof(Vector4));
        }

        public static void GetLua(this IntPtr l, int index, ref Color val)
        {
            if (LuaCoreLib.istable(l, index))
                val = (Color)ToType(l, index, typeof(Color));
        }

        /// <summary>The C# object behind an object userdata or a value table; null otherwise.</summary>
        public static object GetLuaTableObjectChecked(IntPtr l, int index)
        {
            return ObjectAt(l, index);
        }

        /// <summary>
        /// Like GetLua, but a Lua-only value (plain table, function) comes back as a reference to
        /// its stack slot, which PushLua pushes again (e.g. as a call argument).
        /// </summary>
        public static object GetLuaOnStack(IntPtr l, int index)
        {
            int t = LuaCoreLib.type(l, index);
            if (t == TTable && ObjectAt(l, index) == null || t == TFunction || t > TUserData)
                return new StackValue(Abs(l, index));
            return GetLua(l, index);
        }

        /// <summary>The C# type of the Lua value at index (number → double); null for nil and Lua-only values.</summary>
        public static Type GetType(IntPtr l, int index)
        {
            object o = GetLua(l, index);
            return o == null ? null : o.GetType();
        }

        internal sealed class StackValue
        {
            internal readonly int Index;

            internal StackValue(int index)
            {
                Index = index;
            }
        }

        static int Abs(IntPtr l, int index)
        {
            return index < 0 && index > LuaCoreLib.LUA_REGISTRYINDEX ? LuaCoreLib.gettop(l) + index + 1 : index;
        }

        static bool TryHandle(IntPtr l, int index, out int h)
        {
            h = -1;
            if (LuaCoreLib.type(l, index) != TUserData || LuaCoreLib.lua_getmetatable(l, index) == 0)
                return false;
            LuaLibEx.pushbuffer(l, kHandle);
            LuaCoreLib.lua_rawget(l, -2);
            bool ours = LuaCoreLib.toboolean(l, -1);
            LuaCoreLib.pop(l, 2);
            if (ours)
                h = Marshal.ReadInt32(LuaCoreLib.lua_touserdata(l, index));
            return ours;
        }

        internal static object ObjectAt(IntPtr l, int index)
        {
            index = Abs(l, index);
            int h;
            int t = LuaCoreLib.type(l, index);
            if (t == TUserData)
                return TryHandle(l, index, out h) ? Handles.Get(h) : null;
            if (t != TTable)
                return null;
            LuaCoreLib.lua_pushlightuserdata(l, BoxKey);
            LuaCoreLib.lua_rawget(l, index);
            object o = TryHandle(l, -1, out h) ? Handles.Get(h) : null;
            LuaCoreLib.pop(l, 1);
            return o;
        }

        /// <summary>Stores val as the boxed value of the table at index (made a value table if it was plain).</summary>
        internal static void SetBox(IntPtr l, int index, object val)
        {
            index = Abs(l, index);
            if (!LuaCoreLib.istable(l, index))
                return;
            LuaCoreLib.lua_pushlightuserdata(l, BoxKey);
            LuaCoreLib.lua_rawget(l, index);
            int h;
            bool has = TryHandle(l, -1, out h);
            LuaCoreLib.pop(l, 1);
            if (has)
            {
                Handles.Set(h, RuntimeHelpers.GetObjectValue(val));
                return;
            }
            if (val == null)
                return;
            AttachBox(l, index, RuntimeHelpers.GetObjectValue(val));
            if (LuaCoreLib.lua_getmetatable(l, index) != 0)
            {
                LuaCoreLib.pop(l, 1);
                return;
            }
            PushMeta(l, HubRegistry.Get(val.GetType()), 'v');
            LuaCoreLib.setmetatable(l, index);
        }

        /// <summary>The receiver of an instance member: an object, a copy of a boxed struct, or an enum number.</summary>
        internal static object GetSelf(IntPtr l, int index, Type type)
        {
            if (type.IsEnum)
                return ToType(l, index, type);
            object o = ObjectAt(l, index);
            if (o == null || !type.IsInstanceOfType(o))
                throw new ArgumentException("bad self: expected " + type.FullName + ", got " + (o == null ? "a Lua value" : o.GetType().FullName));
            return RuntimeHelpers.GetObjectValue(o);
        }

        /// <summary>Converts the Lua value at index to type t (a missing value gives the default).</summary>
        internal static object ToType(IntPtr l, int index, Type t)
        {
            index = Abs(l, index);
            if (t.IsByRef)
                t = t.GetElementType();
            int lt = LuaCoreLib.type(l, index);
            if (t == typeof(object))
                return GetLua(l, index);
            if (t == typeof(string))
            {
                if (lt == TString || lt == TNumber)
                    return LuaCoreLib.tostring(l, index);
                object o = GetLua(l, index);
                return o == null ? null : o.ToString();
            }
            if (t == typeof(bool))
                return LuaCoreLib.toboolean(l, index);
            if (t == typeof(Type))
                return lt == TString ? FindType(LuaCoreLib.tostring(l, index)) : lt == TTable ? TypeOfTable(l, index) : ObjectAt(l, index) as Type;
            if (t.IsEnum)
                return lt == TString ? Enum.Parse(t, LuaCoreLib.tostring(l, index)) : Enum.ToObject(t, (long)LuaCoreLib.tonumber(l, index));
            if (t.IsPrimitive || t == typeof(decimal))
                return Number(LuaCoreLib.tonumber(l, index), t);
            if (lt == TTable)
            {
                if (t == typeof(Vector2))
                    return new Vector2(Field(l, index, "x"), Field(l, index, "y"));
                if (t == typeof(Vector3))
                    return new Vector3(Field(l, index, "x"), Field(l, index, "y"), Field(l, index, "z"));
                if (t == typeof(Vector4))
                    return new Vector4(Field(l, index, "x"), Field(l, index, "y"), Field(l, index, "z"), Field(l, index, "w"));
                if (t == typeof(Quaternion))
                    return new Quaternion(Field(l, index, "x"), Field(l, index, "y"), Field(l, index, "z"), Field(l, index, "w"));
                if (t == typeof(Color))
                    return new Color(Field(l, index, "r"), Field(l, index, "g"), Field(l, index, "b"), Field(l, index, "a"));
                if (t.IsArray)
                {
                    Type et = t.GetElementType();
                    int n = LuaCoreLib.objlen(l, index).ToInt32();
                    Array a = Array.CreateInstance(et, n);
                    for (int i = 0; i < n; i++)
                    {
                        LuaCoreLib.lua_rawgeti(l, index, i + 1);
                        a.SetValue(ToType(l, -1, et), i);
                        LuaCoreLib.pop(l, 1);
                    }
                    return a;
                }
            }
            object obj = ObjectAt(l, index);
            if (obj != null && t.IsInstanceOfType(obj))
                return obj;
            if (lt == TTable && obj == null && t.IsValueType)
            {
                // A plain table for a record: its public fields by name, e.g. { Time = 2, CoachSkillId = 7 }.
                object record = Activator.CreateInstance(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    LuaCoreLib.getfield(l, index, f.Name);
                    if (!LuaCoreLib.isnil(l, -1))
                        f.SetValue(record, ToType(l, -1, f.FieldType));
                    LuaCoreLib.pop(l, 1);
                }
                return record;
            }
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

        /// <summary>A type named by a Lua string (full or short name), e.g. GetComponent("Animator").</summary>
        static Type FindType(string name)
        {
            lock (typesByName)
            {
                Type found;
                if (typesByName.TryGetValue(name, out found))
                    return found;
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    found = asm.GetType(name, false);
                    if (found != null)
                        break;
                    Type[] types;
                    try
                    {
                        types = asm.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    foreach (Type c in types)
                        if (c != null && c.Name == name && found == null)
                            found = c;
                    if (found != null)
                        break;
                }
                return typesByName[name] = found;
            }
        }

        /// <summary>The type bound to a static type table (Assembly2Lua), e.g. GetComponent(GameHub).</summary>
        static Type TypeOfTable(IntPtr l, int index)
        {
            if (ObjectAt(l, index) != null)
                return null;
            var hub = HubOf(l, index);
            return hub == null ? null : hub._Type;
        }

        static float Field(IntPtr l, int index, string key)
        {
            LuaCoreLib.getfield(l, index, key);
            float f = (float)LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);
            return f;
        }

        static object Number(double d, Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Int32: return (int)d;
                case TypeCode.Single: return (float)d;
                case TypeCode.Double: return d;
                case TypeCode.Int64: return (long)d;
                case TypeCode.Int16: return (short)d;
                case TypeCode.Byte: return (byte)d;
                case TypeCode.SByte: return (sbyte)d;
                case TypeCode.UInt16: return (ushort)d;
                case TypeCode.UInt32: return (uint)d;
                case TypeCode.UInt64: return (ulong)d;
                case TypeCode.Char: return (char)(int)d;
                case TypeCode.Decimal: return (decimal)d;
                default: return Activator.CreateInstance(t);
            }
        }

        /// <summary>Whether the Lua value at index can be passed as a t (overload choice).</summary>
        internal static bool Fits(IntPtr l, int index, Type t)
        {
            if (t.IsByRef)
                t = t.GetElementType();
            if (t == typeof(object))
                return true;
            switch (LuaCoreLib.type(l, index))
            {
                case TNone:
                case TNil: return !t.IsValueType;
                case TBoolean: return t == typeof(bool);
                case TNumber: return t.IsEnum || (t.IsPrimitive && t != typeof(bool)) || t == typeof(decimal);
                case TString: return t == typeof(string) || t.IsEnum || t == typeof(Type);
                case TTable:
                case TUserData:
                    object o = ObjectAt(l, index);
                    return o != null ? t.IsInstanceOfType(o) : LuaCoreLib.istable(l, index) && (t.IsArray || t.IsValueType || t == typeof(Type));
                case TFunction: return typeof(Delegate).IsAssignableFrom(t);
                default: return false;
            }
        }

        #endregion

        #region metamethods

        static LuaTypeHub.TypeHubBase HubOf(IntPtr l, int index)
        {
            if (LuaCoreLib.lua_getmetatable(l, index) == 0)
                return null;
            LuaLibEx.pushbuffer(l, kHubId);
            LuaCoreLib.lua_rawget(l, -2);
            var hub = LuaCoreLib.isnumber(l, -1) ? HubRegistry.ById((int)LuaCoreLib.tonumber(l, -1)) : null;
            LuaCoreLib.pop(l, 2);
            return hub;
        }

        // __index of objects and value tables: stack (self, key).
        static int InstanceIndex(IntPtr l)
        {
            try
            {
                if (LuaCoreLib.type(l, 2) != TString)
                    return 0;
                var hub = HubOf(l, 1);
                if (hub == null)
                    return 0;
                // Methods already looked up are cached in the metatable.
                LuaCoreLib.lua_getmetatable(l, 1);
                LuaCoreLib.pushvalue(l, 2);
                LuaCoreLib.lua_rawget(l, -2);
                if (LuaCoreLib.isfunction(l, -1))
                    return 1;
                LuaCoreLib.pop(l, 2);
                string key = LuaCoreLib.tostring(l, 2);
                LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled e;
                if (hub._InstanceFieldsIndex.TryGetValue(key, out e))
                    return e.Func(l);
                if (hub._InstanceMethods.TryGetValue(key, out e))
                {
                    LuaCoreLib.pushcfunction(l, e.Func);
                    LuaCoreLib.lua_getmetatable(l, 1);
                    LuaCoreLib.pushvalue(l, 2);
                    LuaCoreLib.pushvalue(l, -3);
                    LuaCoreLib.lua_rawset(l, -3);
                    LuaCoreLib.pop(l, 1);
                    return 1;
                }
                return 0;
            }
            catch (Exception e)
            {
                LogError(l, e);
                return 0;
            }
        }

        // __newindex of objects and value tables: stack (self, key, value) → setter gets (self, value).
        static int InstanceNewIndex(IntPtr l)
        {
            try
            {
                var hub = HubOf(l, 1);
                string key = LuaCoreLib.tostring(l, 2);
                LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled e;
                if (hub == null || key == null || !hub._InstanceFieldsNewIndex.TryGetValue(key, out e))
                    throw new MissingMemberException(hub == null ? "?" : hub._Type.FullName, key);
                LuaCoreLib.remove(l, 2);
                e.Func(l);
                return 0;
            }
            catch (Exception e)
            {
                LogError(l, e);
                return 0;
            }
        }

        // __index of a static type table: stack (table, key). Methods are cached in the table.
        static int TypeIndex(IntPtr l)
        {
            try
            {
                var hub = HubOf(l, 1);
                string key = LuaCoreLib.type(l, 2) == TString ? LuaCoreLib.tostring(l, 2) : null;
                if (hub == null || key == null)
                    return 0;
                LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled e;
                if (hub._StaticFieldsIndex.TryGetValue(key, out e))
                    return e.Func(l);
                if (hub._StaticMethods.TryGetValue(key, out e))
                {
                    LuaCoreLib.pushcfunction(l, e.Func);
                    LuaCoreLib.pushvalue(l, 2);
                    LuaCoreLib.pushvalue(l, -2);
                    LuaCoreLib.lua_rawset(l, 1);
                    return 1;
                }
                return 0;
            }
            catch (Exception e)
            {
                LogError(l, e);
                return 0;
            }
        }

        // __newindex of a static type table: stack (table, key, value) → setter gets (value).
        static int TypeNewIndex(IntPtr l)
        {
            try
            {
                var hub = HubOf(l, 1);
                string key = LuaCoreLib.tostring(l, 2);
                LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled e;
                if (hub == null || key == null || !hub._StaticFieldsNewIndex.TryGetValue(key, out e))
                    throw new MissingMemberException(hub == null ? "?" : hub._Type.FullName, key);
                LuaCoreLib.remove(l, 1);
                LuaCoreLib.remove(l, 1);
                e.Func(l);
                return 0;
            }
            catch (Exception e)
            {
                LogError(l, e);
                return 0;
            }
        }

        // __call of a static type table: Type(args...) constructs through _Ctor.
        static int TypeCall(IntPtr l)
        {
            try
            {
                var hub = HubOf(l, 1);
                LuaCoreLib.remove(l, 1);
                return hub == null ? 0 : hub._Ctor.Func(l);
            }
            catch (Exception e)
            {
                LogError(l, e);
                return 0;
            }
        }

        static int HandleGc(IntPtr l)
        {
            try
            {
                Handles.Unref(Marshal.ReadInt32(LuaCoreLib.lua_touserdata(l, 1)));
            }
            catch (Exception e)
            {
                LogError(l, e);
            }
            return 0;
        }

        static int HandleEq(IntPtr l)
        {
            LuaCoreLib.pushboolean(l, ReferenceEquals(ObjectAt(l, 1), ObjectAt(l, 2)));
            return 1;
        }

        static int ToLuaString(IntPtr l)
        {
            object o = ObjectAt(l, 1);
            LuaCoreLib.pushstring(l, o == null ? "null" : o.ToString());
            return 1;
        }

        static int OnError(IntPtr l)
        {
            string msg = LuaCoreLib.tostring(l, 1) ?? "(error object is not a string)";
            LuaCoreLib.getglobal(l, "debug");
            if (LuaCoreLib.istable(l, -1))
            {
                LuaCoreLib.getfield(l, -1, "traceback");
                if (LuaCoreLib.isfunction(l, -1))
                {
                    LuaCoreLib.pushstring(l, msg);
                    LuaCoreLib.pushnumber(l, 2);
                    if (LuaCoreLib.pcall(l, 2, 1, 0) == 0)
                        return 1;
                }
            }
            LuaCoreLib.pushstring(l, msg);
            return 1;
        }

        #endregion

        /// <summary>A C# delegate called from Lua: arguments from slot 1, result (if any) returned.</summary>
        sealed class DelegateCall
        {
            readonly Delegate d;
            readonly ParameterInfo[] ps;

            internal DelegateCall(Delegate d)
            {
                this.d = d;
                ps = d.Method.GetParameters();
            }

            internal int Call(IntPtr l)
            {
                try
                {
                    var args = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++)
                        args[i] = ToType(l, i + 1, ps[i].ParameterType);
                    object ret = d.DynamicInvoke(args);
                    if (d.Method.ReturnType == typeof(void))
                        return 0;
                    PushLua(l, ret);
                    return 1;
                }
                catch (Exception e)
                {
                    LogError(l, e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                    return 0;
                }
            }
        }

        /// <summary>
        /// C# objects referenced from Lua, shared by all states. Objects get one handle each
        /// (counted per userdata); boxed struct values get a fresh handle per value table.
        /// </summary>
        static class Handles
        {
            static readonly object sync = new object();
            static readonly List<object> objects = new List<object>();
            static readonly List<int> counts = new List<int>();
            static readonly Stack<int> free = new Stack<int>();
            static readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

            internal static int Find(object o)
            {
                lock (sync)
                {
                    int h;
                    return ids.TryGetValue(o, out h) ? h : -1;
                }
            }

            internal static int Ref(object o, bool shared)
            {
                lock (sync)
                {
                    int h;
                    if (shared && ids.TryGetValue(o, out h))
                    {
                        counts[h]++;
                        return h;
                    }
                    if (free.Count > 0)
                    {
                        h = free.Pop();
                        objects[h] = o;
                        counts[h] = 1;
                    }
                    else
                    {
                        h = objects.Count;
                        objects.Add(o);
                        counts.Add(1);
                    }
                    if (shared)
                        ids[o] = h;
                    return h;
                }
            }

            internal static object Get(int h)
            {
                lock (sync)
                {
                    return h >= 0 && h < objects.Count ? objects[h] : null;
                }
            }

            internal static void Set(int h, object o)
            {
                lock (sync)
                {
                    objects[h] = o;
                }
            }

            internal static void Unref(int h)
            {
                lock (sync)
                {
                    if (h < 0 || h >= counts.Count || counts[h] == 0 || --counts[h] > 0)
                        return;
                    object o = objects[h];
                    int id;
                    if (o != null && ids.TryGetValue(o, out id) && id == h)
                        ids.Remove(o);
                    objects[h] = null;
                    free.Push(h);
                }
            }
        }
    }
}
