// Stand-in for the Lua runtime's type hubs: per-type tables of Lua callbacks (reflected, optionally replaced by precompiled ones) and the hub registry.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Valvalor.LuaLib
{
    public static class LuaTypeHub
    {
        /// <summary>
        /// One hub per bound type. The constructor reflects the type's public members into the
        /// string-keyed tables (each entry's _Method is a reflective callback), calls
        /// RegPrecompiledStatic and registers the hub; derived constructors then patch entries
        /// with _Precompiled callbacks. Lua's __index/__newindex/__call use _Precompiled when set,
        /// else _Method. Callbacks follow the generated convention: an instance member gets its
        /// receiver in slot 1 and arguments from slot 2; a static member gets arguments from slot 1.
        /// </summary>
        public class TypeHubBase
        {
            public class LuaMetaCallWithPrecompiled
            {
                public LuaCoreLib.CFunction _Method;
                public LuaCoreLib.CFunction _Precompiled;

                internal LuaCoreLib.CFunction Func { get { return _Precompiled ?? _Method; } }
            }

            public readonly Type _Type;
            internal int _Id;

            public Dictionary<string, LuaMetaCallWithPrecompiled> _InstanceFieldsIndex = new Dictionary<string, LuaMetaCallWithPrecompiled>();
            public Dictionary<string, LuaMetaCallWithPrecompiled> _InstanceFieldsNewIndex = new Dictionary<string, LuaMetaCallWithPrecompiled>();
            public Dictionary<string, LuaMetaCallWithPrecompiled> _InstanceMethods = new Dictionary<string, LuaMetaCallWithPrecompiled>();
            public Dictionary<string, LuaMetaCallWithPrecompiled> _StaticMethods = new Dictionary<string, LuaMetaCallWithPrecompiled>();
            public Dictionary<string, LuaMetaCallWithPrecompiled> _StaticFieldsIndex = new Dictionary<string, LuaMetaCallWithPrecompiled>();
            public Dictionary<string, LuaMetaCallWithPrecompiled> _StaticFieldsNewIndex = new Dictionary<string, LuaMetaCallWithPrecompiled>();
            public LuaMetaCallWithPrecompiled _Ctor;

            public TypeHubBase(Type type)
            {
                _Type = type;
                Reflected.Fill(this);
                RegPrecompiledStatic();
                HubRegistry.Register(this);
            }

            public virtual void RegPrecompiledStatic()
            {
            }

            /// <summary>Pushes val as this hub's type: a value table for structs, a number for enums, else an object.</summary>
            public virtual IntPtr PushLua(IntPtr l, object val)
            {
                LuaHub.PushByHub(l, this, val);
                return IntPtr.Zero;
            }

            public virtual void SetData(IntPtr l, int index, object val)
            {
                LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
            }

            public virtual object GetLuaObject(IntPtr l, int index)
            {
                return LuaHub.ToType(l, index, _Type);
            }
        }

        /// <summary>
        /// Base of the record hubs. Values live in Lua as tables holding the boxed value (see
        /// LuaCommonMeta.LuaTransCommon). The typed PushLua pushes directly and never calls the
        /// virtual object overload, so a derived typed override calling base.PushLua cannot loop.
        /// </summary>
        public abstract class TypeHubValueTypePrecompiled<T> : TypeHubBase where T : struct
        {
            protected TypeHubValueTypePrecompiled() : base(typeof(T))
            {
            }

            public virtual IntPtr PushLua(IntPtr l, T val)
            {
                LuaHub.PushValue(l, this, val);
                return IntPtr.Zero;
            }

            public virtual void SetData(IntPtr l, int index, T val)
            {
                LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
            }

            public virtual T GetLua(IntPtr l, int index)
            {
                object o = LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
                return o is T ? (T)o : default(T);
            }
        }

        /// <summary>Enums travel as Lua numbers; members are the hub's static fields.</summary>
        public abstract class TypeHubEnumPrecompiled<T> : TypeHubBase where T : struct
        {
            protected TypeHubEnumPrecompiled() : base(typeof(T))
            {
            }

            public abstract T ConvertFromNum(double val);

            public abstract double ConvertToNum(T val);

            public T GetLuaChecked(IntPtr l, int index)
            {
                return LuaCoreLib.isnumber(l, index) ? ConvertFromNum(LuaCoreLib.tonumber(l, index)) : default(T);
            }

            public IntPtr PushLua(IntPtr l, T val)
            {
                LuaCoreLib.pushnumber(l, ConvertToNum(val));
                return IntPtr.Zero;
            }
        }

        public abstract class TypeHubCommonPrecompiled : TypeHubBase
        {
            protected TypeHubCommonPrecompiled(Type type) : base(type)
            {
            }
        }
    }

    /// <summary>
    /// Type → hub, shared by every Lua state (lock-guarded). The generated hubs of the game
    /// register themselves from their constructors; LuaHubClient's static setup creates them and
    /// is forced once here, since its empty Init() alone does not run it on CoreCLR. Types with no
    /// generated hub get a reflective TypeHubBase on first use.
    /// </summary>
    internal static class HubRegistry
    {
        static readonly object sync = new object();
        static readonly Dictionary<Type, LuaTypeHub.TypeHubBase> byType = new Dictionary<Type, LuaTypeHub.TypeHubBase>();
        static readonly List<LuaTypeHub.TypeHubBase> byId = new List<LuaTypeHub.TypeHubBase>();
        static volatile bool clientLoaded;

        internal static void Register(LuaTypeHub.TypeHubBase hub)
        {
            lock (sync)
            {
                hub._Id = byId.Count;
                byId.Add(hub);
                byType[hub._Type] = hub;
            }
        }

        internal static LuaTypeHub.TypeHubBase ById(int id)
        {
            lock (sync)
            {
                return id >= 0 && id < byId.Count ? byId[id] : null;
            }
        }

        internal static LuaTypeHub.TypeHubBase Get(Type type)
        {
            EnsureClientHubs();
            lock (sync)
            {
                LuaTypeHub.TypeHubBase hub;
                if (byType.TryGetValue(type, out hub))
                    return hub;
                return new LuaTypeHub.TypeHubBase(type);
            }
        }

        /// <summary>The generated hubs (not the reflective ones made on demand).</summary>
        internal static List<LuaTypeHub.TypeHubBase> Bound()
        {
            EnsureClientHubs();
            var list = new List<LuaTypeHub.TypeHubBase>();
            lock (sync)
            {
                foreach (var hub in byType.Values)
                    if (hub.GetType() != typeof(LuaTypeHub.TypeHubBase))
                        list.Add(hub);
            }
            return list;
        }

        internal static void EnsureClientHubs()
        {
            if (clientLoaded)
                return;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type client = asm.GetType("Valvalor.LuaLib.LuaHubClient", false);
                if (client == null)
                    continue;
                clientLoaded = true;
                RuntimeHelpers.RunClassConstructor(client.TypeHandle);
                foreach (Type nested in client.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                    RuntimeHelpers.RunClassConstructor(nested.TypeHandle);
                LuaHub.LuaHubC.Ready = true;
                return;
            }
        }
    }

    /// <summary>The reflective callbacks a hub's tables start with.</summary>
    internal static class Reflected
    {
        const BindingFlags Inst = BindingFlags.Public | BindingFlags.Instance;
        const BindingFlags Stat = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        internal static void Fill(LuaTypeHub.TypeHubBase hub)
        {
            Type t = hub._Type;
            FillFields(hub._InstanceFieldsIndex, hub._InstanceFieldsNewIndex, t, Inst, false);
            FillFields(hub._StaticFieldsIndex, hub._StaticFieldsNewIndex, t, Stat, true);
            FillMethods(hub._InstanceMethods, t, Inst, false);
            FillMethods(hub._StaticMethods, t, Stat, true);
            hub._Ctor = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = new Invoker(t, "ctor", t.GetConstructors(), true).Construct };
        }

        static void Add(Dictionary<string, LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled> table, string name, LuaCoreLib.CFunction f)
        {
            if (!table.ContainsKey(name))
                table[name] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = f };
        }

        static void FillFields(Dictionary<string, LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled> index,
            Dictionary<string, LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled> newIndex, Type t, BindingFlags flags, bool isStatic)
        {
            foreach (FieldInfo f in t.GetFields(flags))
            {
                if (f.IsSpecialName)
                    continue;
                var acc = new Accessor(t, f, null, isStatic);
                Add(index, f.Name, acc.Get);
                if (!f.IsInitOnly && !f.IsLiteral)
                    Add(newIndex, f.Name, acc.Set);
            }
            foreach (PropertyInfo p in t.GetProperties(flags))
            {
                if (p.GetIndexParameters().Length > 0)
                    continue;
                var acc = new Accessor(t, null, p, isStatic);
                if (p.GetGetMethod() != null)
                    Add(index, p.Name, acc.Get);
                if (p.GetSetMethod() != null)
                    Add(newIndex, p.Name, acc.Set);
            }
        }

        static void FillMethods(Dictionary<string, LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled> table, Type t, BindingFlags flags, bool isStatic)
        {
            var groups = new Dictionary<string, List<MethodBase>>();
            foreach (MethodInfo m in t.GetMethods(flags))
            {
                if (m.IsSpecialName || m.ContainsGenericParameters)
                    continue;
                List<MethodBase> list;
                if (!groups.TryGetValue(m.Name, out list))
                    groups[m.Name] = list = new List<MethodBase>();
                list.Add(m);
            }
            foreach (var g in groups)
                Add(table, g.Key, new Invoker(t, g.Key, g.Value.ToArray(), isStatic).Call);
        }

        static int Fail(IntPtr l, Exception e)
        {
            LuaHub.LogError(l, e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            return 0;
        }

        /// <summary>Writes a changed struct receiver back into the Lua value table at slot 1.</summary>
        static void WriteBack(IntPtr l, Type t, object self)
        {
            if (t.IsValueType && !t.IsEnum && LuaCoreLib.istable(l, 1))
                LuaCommonMeta.LuaTransCommon.Instance.SetData(l, 1, self);
        }

        sealed class Accessor
        {
            readonly Type type;
            readonly FieldInfo fieldInfo;
            readonly PropertyInfo propertyInfo;
            readonly bool isStatic;

            internal Accessor(Type type, FieldInfo f, PropertyInfo p, bool isStatic)
            {
                this.type = type;
                fieldInfo = f;
                propertyInfo = p;
                this.isStatic = isStatic;
            }

            Type MemberType { get { return fieldInfo != null ? fieldInfo.FieldType : propertyInfo.PropertyType; } }

            internal int Get(IntPtr l)
            {
                try
                {
                    object self = isStatic ? null : LuaHub.GetSelf(l, 1, type);
                    LuaHub.PushLua(l, fieldInfo != null ? fieldInfo.GetValue(self) : propertyInfo.GetValue(self));
                    return 1;
                }
                catch (Exception e)
                {
                    return Fail(l, e);
                }
            }

            internal int Set(IntPtr l)
            {
                try
                {
                    object self = isStatic ? null : LuaHub.GetSelf(l, 1, type);
                    object v = LuaHub.ToType(l, isStatic ? 1 : 2, MemberType);
                    if (fieldInfo != null)
                        fieldInfo.SetValue(self, v);
                    else
                        propertyInfo.SetValue(self, v);
                    if (!isStatic)
                        WriteBack(l, type, self);
                    return 0;
                }
                catch (Exception e)
                {
                    return Fail(l, e);
                }
            }
        }

        sealed class Invoker
        {
            readonly Type type;
            readonly string name;
            readonly MethodBase[] overloads;
            readonly bool isStatic;

            internal Invoker(Type type, string name, MethodBase[] overloads, bool isStatic)
            {
                this.type = type;
                this.name = name;
                this.overloads = overloads;
                this.isStatic = isStatic;
            }

            internal int Call(IntPtr l)
            {
                try
                {
                    object self = isStatic ? null : LuaHub.GetSelf(l, 1, type);
                    object[] args;
                    var m = (MethodInfo)Pick(l, isStatic ? 1 : 2, out args);
                    object ret = m.Invoke(self, args);
                    if (!isStatic)
                        WriteBack(l, type, self);
                    if (m.ReturnType == typeof(void))
                        return 0;
                    LuaHub.PushLua(l, ret);
                    return 1;
                }
                catch (Exception e)
                {
                    return Fail(l, e);
                }
            }

            internal int Construct(IntPtr l)
            {
                try
                {
                    object obj;
                    if (type.IsValueType && LuaCoreLib.gettop(l) == 0)
                    {
                        obj = Activator.CreateInstance(type);
                    }
                    else
                    {
                        object[] args;
                        obj = ((ConstructorInfo)Pick(l, 1, out args)).Invoke(args);
                    }
                    LuaHub.PushLua(l, obj);
                    return 1;
                }
                catch (Exception e)
                {
                    return Fail(l, e);
                }
            }

            /// <summary>
            /// Picks the overload taking the Lua arguments from slot first on (missing trailing
            /// ones must be optional), preferring one whose parameter types fit the Lua values.
            /// </summary>
            MethodBase Pick(IntPtr l, int first, out object[] args)
            {
                int argc = Math.Max(0, LuaCoreLib.gettop(l) - first + 1);
                MethodBase best = null;
                bool bestFits = false;
                foreach (MethodBase m in overloads)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (argc > ps.Length)
                        continue;
                    bool callable = true;
                    for (int k = argc; k < ps.Length; k++)
                        callable &= ps[k].IsOptional;
                    if (!callable)
                        continue;
                    bool fits = true;
                    for (int k = 0; k < argc; k++)
                        fits &= LuaHub.Fits(l, first + k, ps[k].ParameterType);
                    if (best == null || (fits && !bestFits))
                    {
                        best = m;
                        bestFits = fits;
                    }
                }
                if (best == null)
                    throw new MissingMethodException(type.FullName, name + " taking " + argc + " argument(s)");
                ParameterInfo[] bp = best.GetParameters();
                args = new object[bp.Length];
                for (int k = 0; k < bp.Length; k++)
                    args[k] = k < argc ? LuaHub.ToType(l, first + k, bp[k].ParameterType) : bp[k].DefaultValue;
                return best;
            }
        }
    }
}
