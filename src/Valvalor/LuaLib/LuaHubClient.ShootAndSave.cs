/*
 * Lets Lua scripts create, read and write the BallOffset, Shoot, Save and PostShoot structs, and
 * read the SaveIKGoal enum, with one precompiled type hub per type. Each value-type hub's
 * constructor replaces every field's index and newindex entry with a LuaMetaCallWithPrecompiled
 * that keeps the entry's existing _Method and adds a static getter or setter callback.
 * RegPrecompiledStatic then attaches the constructor callback or, for the enum, one static getter
 * per named member. A getter reads self from stack slot 1, pushes one field value and returns 1. A
 * setter edits a local copy of self with the value from slot 2 and writes the whole copy back to
 * slot 1, because the struct is held by value. Every callback shown catches its own exceptions,
 * logs them through LuaHub.LogError and returns 0.
 */
#pragma warning disable 219
using System;

namespace Valvalor.LuaLib
{
    public static partial class LuaHubClient
    {
        public partial class TypeHubPrecompiled_ActionLayer_BallOffset : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.BallOffset>
        {
// Write Precompiled Type Hub of ActionLayer.BallOffset
            public TypeHubPrecompiled_ActionLayer_BallOffset()
            {
                if (LuaHub.LuaHubC.Ready)
                {
                }
// StaticFieldsCount: 0 InstanceFieldsCount: 3 StaticMethodCount: 0 InstanceMethodCount: 0
// WriteInstanceFields
                _InstanceFieldsIndex["offset"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["offset"]._Method, _Precompiled = ___gf_offset };
                // Every field needs a pair of entries, an Index one for reads and a NewIndex one
                // for writes. The right-hand side reads the entry already stored under the same
                // key to keep its _Method, so that entry has to exist before this constructor body
                // runs. Renaming a field means changing the key string and both callback names
                // together.
                _InstanceFieldsNewIndex["offset"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["offset"]._Method, _Precompiled = ___sf_offset };
                _InstanceFieldsIndex["deltaTime"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["deltaTime"]._Method, _Precompiled = ___gf_deltaTime };
                _InstanceFieldsNewIndex["deltaTime"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["deltaTime"]._Method, _Precompiled = ___sf_deltaTime };
                _InstanceFieldsIndex["normalizedTime"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["normalizedTime"]._Method, _Precompiled = ___gf_normalizedTime };
                _InstanceFieldsNewIndex["normalizedTime"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["normalizedTime"]._Method, _Precompiled = ___sf_normalizedTime };
// WriteInstanceMethods
// WriteStaticFields
// WriteStaticMethods
            }
            /// <summary>
            /// Unlike the field entries, which are replaced with new objects, _Ctor is updated in
            /// place. Only its _Precompiled callback is set here.
            /// </summary>
            public override void RegPrecompiledStatic()
            {
                _Ctor._Precompiled = ___fm_ctor;
            }
            /// <summary>
            /// MonoPInvokeCallback marks a static method that native Lua code calls back into, as
            /// ahead-of-time compiled builds require. The attribute names the CFunction delegate
            /// type through which the method is handed over.
            /// </summary>
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___mm_ctor(IntPtr l)
            {
                try
                {
                    // A parameterless struct construction. No Lua-side constructor arguments are
                    // read, and the new value is pushed as the call's single result.
                    var __ret = new ActionLayer.BallOffset();
                    LuaHubClient.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    // The exception is only logged and does not propagate into Lua. Returning 0
                    // reports no results, so a failed call hands the caller nothing instead of
                    // raising an error.
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_offset(IntPtr l)
            {
                try
                {
                    // Slot 1 holds the struct on which the field was accessed. p0Tmp is a by-value
                    // copy of it, which is enough for a read.
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    var __ret = p0Tmp.offset;
                    // Returning 1 below tells Lua that exactly this one pushed value is the result
                    // of the field read.
                    LuaHub.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_offset(IntPtr l)
            {
                ActionLayer.BallOffset p0Tmp;
                // A ref argument needs a definitely assigned local, so the Vector3 starts at
                // default before GetLua fills it from slot 2.
                UnityEngine.Vector3 __get_arg2Tmp = default(UnityEngine.Vector3);
                try
                {
                    p0Tmp = GetLuaChecked(l, 1); // self
                    LuaHub.GetLua(l, 2, ref __get_arg2Tmp);
                    // This changes only the local copy. The Lua-side value is still the old one at
                    // this point.
                    p0Tmp.offset = __get_arg2Tmp;
                    // Writing the whole struct back into slot 1 is what makes the assignment
                    // visible to Lua. Without this call, setting obj.offset from a script would
                    // silently have no effect.
                    SetDataRaw(l, 1, p0Tmp);
                    // A newindex handler produces no values, so the count is 0 on success as well
                    // as on failure.
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_deltaTime(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    // Same read pattern as offset, but the float goes through LuaHub's float
                    // overload.
                    var __ret = p0Tmp.deltaTime;
                    LuaHub.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_deltaTime(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    float __get_arg2Tmp;
                    // Float fields are read through an out parameter, so no pre-initialisation is
                    // needed, unlike the Vector3 case.
                    LuaHub.GetLua(l, 2, out __get_arg2Tmp);
                    p0Tmp.deltaTime = __get_arg2Tmp;
                    // As with offset, the edited copy has to be written back to slot 1, or the new
                    // deltaTime is lost.
                    SetDataRaw(l, 1, p0Tmp);
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_normalizedTime(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    // The getter does not check the range of normalizedTime; whatever float is
                    // stored is pushed.
                    var __ret = p0Tmp.normalizedTime;
                    LuaHub.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_normalizedTime(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    float __get_arg2Tmp;
                    LuaHub.GetLua(l, 2, out __get_arg2Tmp);
                    // Any float that GetLua produces is stored as is; this setter applies no range
                    // check.
                    p0Tmp.normalizedTime = __get_arg2Tmp;
                    SetDataRaw(l, 1, p0Tmp);
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            /// <summary>
            /// This is the untyped entry point. The unboxing cast throws for null or for an object
            /// of another type, and the typed overload's return value is dropped in favour of
            /// IntPtr.Zero.
            /// </summary>
            public override IntPtr PushLua(IntPtr l, object val)
            {
                PushLua(l, (ActionLayer.BallOffset)val);
                return IntPtr.Zero;
            }
            public override void SetData(IntPtr l, int index, object val)
            {
                // Casts val to BallOffset and hands it to SetDataRaw; a null or differently typed
                // val throws at the cast.
                SetDataRaw(l, index, (ActionLayer.BallOffset)val);
            }
        }

        /// <summary>
        /// Hub for the Shoot struct, which exposes one int field, shootAnimationType. Unlike
        /// BallOffset and Save, it attaches no precompiled constructor callback.
        /// </summary>
        public class TypeHubPrecompiled_ActionLayer_AthleteAction_Shoot : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.AthleteAction.Shoot>
        {
// Write Precompiled Type Hub of ActionLayer.AthleteAction.Shoot
            public TypeHubPrecompiled_ActionLayer_AthleteAction_Shoot()
            {
                if (LuaHub.LuaHubC.Ready)
                {
                }
// StaticFieldsCount: 0 InstanceFieldsCount: 1 StaticMethodCount: 0 InstanceMethodCount: 0
// WriteInstanceFields
                _InstanceFieldsIndex["shootAnimationType"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["shootAnimationType"]._Method, _Precompiled = ___gf_shootAnimationType };
                // Same index/newindex pairing as in the other hubs; the existing entries for
                // shootAnimationType must already be present.
                _InstanceFieldsNewIndex["shootAnimationType"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["shootAnimationType"]._Method, _Precompiled = ___sf_shootAnimationType };
// WriteInstanceMethods
// WriteStaticFields
// WriteStaticMethods
            }
            /// <summary>
            /// Left empty. Shoot has no static members and no constructor callback to attach.
            /// </summary>
            public override void RegPrecompiledStatic()
            {
            }
            /// <summary>
            /// Each callback is wrapped in a CFunction held in a static readonly field. This keeps
            /// the delegate reachable for as long as the type is loaded, which matters if native
            /// code keeps a pointer to it.
            /// </summary>
            static readonly LuaCoreLib.CFunction ___gf_shootAnimationType = new LuaCoreLib.CFunction(___gm_shootAnimationType);
            static readonly LuaCoreLib.CFunction ___sf_shootAnimationType = new LuaCoreLib.CFunction(___sm_shootAnimationType);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_shootAnimationType(IntPtr l)
            {
                try
                {
                    // If slot 1 is not a table, GetLuaChecked yields default(Shoot), so the getter
                    // pushes that default's shootAnimationType instead of failing.
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    var __ret = p0Tmp.shootAnimationType;
                    // An int goes out through LuaHub's general PushLua, not through the
                    // LuaHubClient route that the enum values use.
                    LuaHub.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_shootAnimationType(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    int __get_arg2Tmp;
                    LuaHub.GetLua(l, 2, out __get_arg2Tmp);
                    // Any int read from Lua is stored without checking it against a set of
                    // animation types.
                    p0Tmp.shootAnimationType = __get_arg2Tmp;
                    // The copy-and-write-back step, as in the other setters. Removing it would
                    // make the write disappear.
                    SetDataRaw(l, 1, p0Tmp);
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            public override IntPtr PushLua(IntPtr l, object val)
            {
                // The unboxing cast selects the typed PushLua overload below. A null or non-Shoot
                // val throws here.
                PushLua(l, (ActionLayer.AthleteAction.Shoot)val);
                return IntPtr.Zero;
            }
            public override void SetData(IntPtr l, int index, object val)
            {
                SetDataRaw(l, index, (ActionLayer.AthleteAction.Shoot)val);
            }
            /// <summary>
            /// The result is boxed. A slot that does not hold a Shoot comes back as a boxed default
            /// Shoot, never as null.
            /// </summary>
            public override object GetLuaObject(IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }
            /// <summary>
            /// Used as the self lookup by both field callbacks.
            /// </summary>
            public static ActionLayer.AthleteAction.Shoot GetLuaChecked(IntPtr l, int index)
            {
                // Non-table slots, such as nil, numbers or strings, skip LuaTransCommon entirely
                // and give default(Shoot). A table still has to pass GetLuaRaw's type test.
                if(LuaCoreLib.istable(l, index))
                    return GetLuaRaw(l, index);
                return default(ActionLayer.AthleteAction.Shoot);
            }
            public override IntPtr PushLua(IntPtr l, ActionLayer.AthleteAction.Shoot val)
            {
                // The explicit base call reaches the base class's object overload, not the untyped
                // override above. Since that override forwards here, a plain PushLua(l,
                // (object)val) on this class would loop forever.
                return base.PushLua(l, (object)val);
            }
            public override void SetData(IntPtr l, int index, ActionLayer.AthleteAction.Shoot val)
            {
                // The typed SetData and the setters' write-back both end in SetDataRaw, so there
                // is a single path for storing a Shoot.
                SetDataRaw(l, index, val);
            }
            public override ActionLayer.AthleteAction.Shoot GetLua(IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }
            public static void SetDataRaw(IntPtr l, int index, ActionLayer.AthleteAction.Shoot val)
            {
                // The struct is boxed and stored through the shared LuaTransCommon instance, which
                // handles every slot write for this hub.
                LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, (object)val);
            }
            public static ActionLayer.AthleteAction.Shoot GetLuaRaw(IntPtr l, int index)
            {
                // Reads the slot as an object through the same shared instance that SetDataRaw
                // writes through.
                var obj=LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
                // The is-test guards the unboxing cast. A null or an object of another type falls
                // through to default(Shoot) instead of throwing.
                if(obj is ActionLayer.AthleteAction.Shoot)
                    return (ActionLayer.AthleteAction.Shoot)obj;
                return default(ActionLayer.AthleteAction.Shoot);
            }
        }

        /// <summary>
        /// Hub for the SaveIKGoal enum. Lua sees LeftFoot, RightFoot and None as read-only static
        /// fields, and values cross the boundary as numbers through ConvertFromNum and
        /// ConvertToNum.
        /// </summary>
        public class TypeHubPrecompiled_ActionLayer_AthleteAction_Save_SaveIKGoal : LuaTypeHub.TypeHubEnumPrecompiled<ActionLayer.AthleteAction.Save.SaveIKGoal>
        {
            /// <summary>
            /// Nothing is wired at construction. All registration for this enum happens in
            /// RegPrecompiledStatic.
            /// </summary>
            public TypeHubPrecompiled_ActionLayer_AthleteAction_Save_SaveIKGoal()
            {
            }
            public override void RegPrecompiledStatic()
            {
                // Each named member gets only a _StaticFieldsIndex getter. No newindex entry is
                // added for them, so these lines give Lua no way to assign a member.
                _StaticFieldsIndex["LeftFoot"] = new LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsIndex["LeftFoot"]._Method, _Precompiled = ___sgf_LeftFoot };
                _StaticFieldsIndex["RightFoot"] = new LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsIndex["RightFoot"]._Method, _Precompiled = ___sgf_RightFoot };
                _StaticFieldsIndex["None"] = new LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsIndex["None"]._Method, _Precompiled = ___sgf_None };
            }
            static readonly LuaCoreLib.CFunction ___sgf_LeftFoot = new LuaCoreLib.CFunction(___sgm_LeftFoot);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sgm_LeftFoot(IntPtr l)
            {
                try
                {
                    // Reads the named member on each call, so the pushed value always matches the
                    // enum's current definition.
                    var __ret = ActionLayer.AthleteAction.Save.SaveIKGoal.LeftFoot;
                    // The enum value goes through LuaHubClient.PushLua, the same route Save's
                    // ikGoal getter uses.
                    LuaHubClient.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            static readonly LuaCoreLib.CFunction ___sgf_RightFoot = new LuaCoreLib.CFunction(___sgm_RightFoot);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sgm_RightFoot(IntPtr l)
            {
                try
                {
                    var __ret = ActionLayer.AthleteAction.Save.SaveIKGoal.RightFoot;
                    // Same as LeftFoot: the value is pushed as one result, or 0 is returned after
                    // logging.
                    LuaHubClient.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            static readonly LuaCoreLib.CFunction ___sgf_None = new LuaCoreLib.CFunction(___sgm_None);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sgm_None(IntPtr l)
            {
                try
                {
                    // None is exposed like the two foot members, as an ordinary named value with
                    // no special handling here.
                    var __ret = ActionLayer.AthleteAction.Save.SaveIKGoal.None;
                    LuaHubClient.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            public override ActionLayer.AthleteAction.Save.SaveIKGoal ConvertFromNum(double val)
            {
                // The cast cuts the Lua number toward zero: 1.9 becomes 1 and -0.7 becomes 0.
                // The result is not checked against LeftFoot, RightFoot or None, so any int
                // passes as a SaveIKGoal.
                return (ActionLayer.AthleteAction.Save.SaveIKGoal)val;
            }
            public override double ConvertToNum(ActionLayer.AthleteAction.Save.SaveIKGoal val)
            {
                // The value is cast to int and then widened to double, which holds every int
                // exactly. So ConvertFromNum(ConvertToNum(x)) returns x for any value that fits in
                // an int, named or not.
                return (int)val;
            }
        }

        /// <summary>
        /// Hub for the Save struct and its six fields: an int shooterAthleteId, a Vector3
        /// shootEndPosition, a ShootResult, a SaveIKGoal ikGoal, a Vector2 savePosition and a float
        /// savePositionHeight.
        /// </summary>
        public class TypeHubPrecompiled_ActionLayer_AthleteAction_Save : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.AthleteAction.Save>
        {
// Write Precompiled Type Hub of ActionLayer.AthleteAction.Save
            static readonly LuaCoreLib.CFunction ___fm_ctor = new LuaCoreLib.CFunction(___mm_ctor);
            public TypeHubPrecompiled_ActionLayer_AthleteAction_Save()
            {
                // This constructor follows the same ordering as BallOffset's: the existing entries
                // are read, then replaced with precompiled ones.
                if (LuaHub.LuaHubC.Ready)
                {
                }
// StaticFieldsCount: 0 InstanceFieldsCount: 6 StaticMethodCount: 0 InstanceMethodCount: 0
// WriteInstanceFields
                _InstanceFieldsIndex["shooterAthleteId"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["shooterAthleteId"]._Method, _Precompiled = ___gf_shooterAthleteId };
                // There are twelve entries in all for Save, a read and a write for each of its six
                // fields. Adding a field means adding both lines and both callbacks.
                _InstanceFieldsNewIndex["shooterAthleteId"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["shooterAthleteId"]._Method, _Precompiled = ___sf_shooterAthleteId };
                _InstanceFieldsIndex["shootEndPosition"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["shootEndPosition"]._Method, _Precompiled = ___gf_shootEndPosition };
                _InstanceFieldsNewIndex["shootEndPosition"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["shootEndPosition"]._Method, _Precompiled = ___sf_shootEndPosition };
                _InstanceFieldsIndex["shootResult"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["shootResult"]._Method, _Precompiled = ___gf_shootResult };
                _InstanceFieldsNewIndex["shootResult"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["shootResult"]._Method, _Precompiled = ___sf_shootResult };
                _InstanceFieldsIndex["ikGoal"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["ikGoal"]._Method, _Precompiled = ___gf_ikGoal };
                _InstanceFieldsNewIndex["ikGoal"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["ikGoal"]._Method, _Precompiled = ___sf_ikGoal };
                _InstanceFieldsIndex["savePosition"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["savePosition"]._Method, _Precompiled = ___gf_savePosition };
                _InstanceFieldsNewIndex["savePosition"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["savePosition"]._Method, _Precompiled = ___sf_savePosition };
                _InstanceFieldsIndex["savePositionHeight"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["savePositionHeight"]._Method, _Precompiled = ___gf_savePositionHeight };
                _InstanceFieldsNewIndex["savePositionHeight"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["savePositionHeight"]._Method, _Precompiled = ___sf_savePositionHeight };
// WriteInstanceMethods
// WriteStaticFields
// WriteStaticMethods
            }
            public override void RegPrecompiledStatic()
            {
                // Attaches ___mm_ctor so that constructing a Save from Lua uses the precompiled
                // callback.
                _Ctor._Precompiled = ___fm_ctor;
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___mm_ctor(IntPtr l)
            {
                try
                {
                    // Lua-side arguments are ignored, and every constructed Save starts with its
                    // fields at their initial values.
                    var __ret = new ActionLayer.AthleteAction.Save();
                    LuaHubClient.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            /// <summary>
            /// Each getter and setter delegate is held statically next to the method it wraps.
            /// </summary>
            static readonly LuaCoreLib.CFunction ___gf_shooterAthleteId = new LuaCoreLib.CFunction(___gm_shooterAthleteId);
            static readonly LuaCoreLib.CFunction ___sf_shooterAthleteId = new LuaCoreLib.CFunction(___sm_shooterAthleteId);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_shooterAthleteId(IntPtr l)
            {
                try
                {
                    // A non-table slot 1 makes GetLuaChecked return a new Save, so the getter then
                    // reports that fresh value's id.
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    var __ret = p0Tmp.shooterAthleteId;
                    LuaHub.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_shooterAthleteId(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    int __get_arg2Tmp;
                    // The id is read as a plain int; no check links it to an existing athlete.
                    LuaHub.GetLua(l, 2, out __get_arg2Tmp);
                    p0Tmp.shooterAthleteId = __get_arg2Tmp;
                    // The write-back is required because p0Tmp is a copy of the Lua-held struct.
                    SetDataRaw(l, 1, p0Tmp);
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            static readonly LuaCoreLib.CFunction ___gf_shootEndPosition = new LuaCoreLib.CFunction(___gm_shootEndPosition);
            static readonly LuaCoreLib.CFunction ___sf_shootEndPosition = new LuaCoreLib.CFunction(___sm_shootEndPosition);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_shootEndPosition(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    var __ret = p0Tmp.shootEndPosition;
                    LuaHub.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_shootEndPosition(IntPtr l)
            {
                ActionLayer.AthleteAction.Save p0Tmp;
                UnityEngine.Vector3 __get_arg2Tmp = default(UnityEngine.Vector3);
                try
                {
                    p0Tmp = GetLuaChecked(l, 1); // self
                    // A Vector3 read through ref into the default-initialised local, like
                    // BallOffset.offset.
                    LuaHub.GetLua(l, 2, ref __get_arg2Tmp);
                    p0Tmp.shootEndPosition = __get_arg2Tmp;
                    // Without this write-back, shootEndPosition set from Lua would be lost.
                    SetDataRaw(l, 1, p0Tmp);
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            static readonly LuaCoreLib.CFunction ___gf_shootResult = new LuaCoreLib.CFunction(___gm_shootResult);
            static readonly LuaCoreLib.CFunction ___sf_shootResult = new LuaCoreLib.CFunction(___sm_shootResult);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_shootResult(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    var __ret = p0Tmp.shootResult;
                    // ShootResult is pushed through LuaHubClient, not LuaHub, like the other
                    // generated enum-typed values in this code.
                    LuaHubClient.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_shootResult(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    ActionLayer.ShootResult __get_arg2Tmp;
                    // The reverse conversion also goes through LuaHubClient, so reading and
                    // writing shootResult use the same route.
                    LuaHubClient.GetLua(l, 2, out __get_arg2Tmp);
                    p0Tmp.shootResult = __get_arg2Tmp;
                    SetDataRaw(l, 1, p0Tmp);
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            static readonly LuaCoreLib.CFunction ___gf_ikGoal = new LuaCoreLib.CFunction(___gm_ikGoal);
            static readonly LuaCoreLib.CFunction ___sf_ikGoal = new LuaCoreLib.CFunction(___sm_ikGoal);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_ikGoal(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    var __ret = p0Tmp.ikGoal;
                    // The SaveIKGoal value is pushed through LuaHubClient, the same call the enum
                    // hub's member getters make.
                    LuaHubClient.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_ikGoal(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    ActionLayer.AthleteAction.Save.SaveIKGoal __get_arg2Tmp;
                    // The value from slot 2 arrives already typed as SaveIKGoal, and nothing here
                    // checks it against the three named members.
                    LuaHubClient.GetLua(l, 2, out __get_arg2Tmp);
                    p0Tmp.ikGoal = __get_arg2Tmp;
                    SetDataRaw(l, 1, p0Tmp);
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            static readonly LuaCoreLib.CFunction ___gf_savePosition = new LuaCoreLib.CFunction(___gm_savePosition);
            static readonly LuaCoreLib.CFunction ___sf_savePosition = new LuaCoreLib.CFunction(___sm_savePosition);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_savePosition(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    var __ret = p0Tmp.savePosition;
                    LuaHub.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_savePosition(IntPtr l)
            {
                ActionLayer.AthleteAction.Save p0Tmp;
                // savePosition is two-dimensional, so a Vector2 is read here, while
                // shootEndPosition uses a Vector3.
                UnityEngine.Vector2 __get_arg2Tmp = default(UnityEngine.Vector2);
                try
                {
                    p0Tmp = GetLuaChecked(l, 1); // self
                    LuaHub.GetLua(l, 2, ref __get_arg2Tmp);
                    // Only the local copy changes until the SetDataRaw call below.
                    p0Tmp.savePosition = __get_arg2Tmp;
                    SetDataRaw(l, 1, p0Tmp);
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            static readonly LuaCoreLib.CFunction ___gf_savePositionHeight = new LuaCoreLib.CFunction(___gm_savePositionHeight);
            static readonly LuaCoreLib.CFunction ___sf_savePositionHeight = new LuaCoreLib.CFunction(___sm_savePositionHeight);
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___gm_savePositionHeight(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    // The height is a separate float field, not part of the Vector2 savePosition.
                    var __ret = p0Tmp.savePositionHeight;
                    LuaHub.PushLua(l, __ret);
                    return 1;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }
            [AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
            static int ___sm_savePositionHeight(IntPtr l)
            {
                try
                {
                    var p0Tmp = GetLuaChecked(l, 1); // self
                    float __get_arg2Tmp;
                    // Read with out, so there is no default pre-initialisation, unlike the vector
                    // setters.
                    LuaHub.GetLua(l, 2, out __get_arg2Tmp);
                    p0Tmp.savePositionHeight = __get_arg2Tmp;
                    // As with every setter, the copy must be written back to slot 1 for the change
                    // to reach Lua.
                    SetDataRaw(l, 1, p0Tmp);
                    return 0;
                }
                catch (Exception err)
                {
                    LuaHub.LogError(l, err);
                    return 0;
                }
            }

            public override IntPtr PushLua(IntPtr l, object val)
            {
                // Unboxes to Save and forwards to the typed overload. A null or foreign val throws
                // at the cast, and IntPtr.Zero is returned whatever the typed call gives.
                PushLua(l, (ActionLayer.AthleteAction.Save)val);
                return IntPtr.Zero;
            }
            public override void SetData(IntPtr l, int index, object val)
            {
                // The untyped SetData unboxes and reuses the same SetDataRaw path as the setters.
                SetDataRaw(l, index, (ActionLayer.AthleteAction.Save)val);
            }
            public override object GetLuaObject(IntPtr l, int index)
            {
                // Boxes GetLuaRaw's result. An unconvertible slot yields a boxed new Save, not
                // null.
                return GetLuaRaw(l, index);
            }
            public static ActionLayer.AthleteAction.Save GetLuaChecked(IntPtr l, int index)
            {
                if(LuaCoreLib.istable(l, index))
                    return GetLuaRaw(l, index);
                // Falls back to new Save() rather than default(...) as Shoot's version does. Field
                // reads on a non-table self therefore see a freshly constructed Save.
                return new ActionLayer.AthleteAction.Save();
            }
            public override IntPtr PushLua(IntPtr l, ActionLayer.AthleteAction.Save val)
            {
                return base.PushLua(l, (object)val);
            }
            public override void SetData(IntPtr l, int index, ActionLayer.AthleteAction.Save val)
            {
                SetDataRaw(l, index, val);
            }
            public override ActionLayer.AthleteAction.Save GetLua(IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }
            public static void SetDataRaw(IntPtr l, int index, ActionLayer.AthleteAction.Save val)
            {
                // Every Save stored into a slot is boxed and written through the shared
                // LuaTransCommon instance.
                LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, (object)val);
            }
            public static ActionLayer.AthleteAction.Save GetLuaRaw(IntPtr l, int index)
            {
                var obj=LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
                // The type test protects the unbox. A missing or mismatched object returns new
                // Save() instead of throwing.
                if(obj is ActionLayer.AthleteAction.Save)
                    return (ActionLayer.AthleteAction.Save)obj;
                return new ActionLayer.AthleteAction.Save();
            }

            /// <summary>
            /// A single SaveIKGoal hub is created when this class's static fields are initialised.
            /// It is kept in a public static field of the hub for the struct that declares the
            /// enum.
            /// </summary>
            public static TypeHubPrecompiled_ActionLayer_AthleteAction_Save_SaveIKGoal ___tp_ActionLayer_AthleteAction_Save_SaveIKGoal = new TypeHubPrecompiled_ActionLayer_AthleteAction_Save_SaveIKGoal();
        }

        public partial class TypeHubPrecompiled_ActionLayer_AthleteAction_PostShoot : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.AthleteAction.PostShoot>
        {
// Write Precompiled Type Hub of ActionLayer.AthleteAction.PostShoot
            static readonly LuaCoreLib.CFunction ___fm_ctor = new LuaCoreLib.CFunction(___mm_ctor);
            /// <summary>
            /// Getter and setter delegates for PostShoot's six fields, plus the constructor
            /// delegate above, are created at type initialisation, one pair per field, like the
            /// other hubs.
            /// </summary>
            static readonly LuaCoreLib.CFunction ___gf_goalProbability = new LuaCoreLib.CFunction(___gm_goalProbability);
            static readonly LuaCoreLib.CFunction ___sf_goalProbability = new LuaCoreLib.CFunction(___sm_goalProbability);
            static readonly LuaCoreLib.CFunction ___gf_shootResult = new LuaCoreLib.CFunction(___gm_shootResult);
            static readonly LuaCoreLib.CFunction ___sf_shootResult = new LuaCoreLib.CFunction(___sm_shootResult);
            static readonly LuaCoreLib.CFunction ___gf_targetPosition = new LuaCoreLib.CFunction(___gm_targetPosition);
            static readonly LuaCoreLib.CFunction ___sf_targetPosition = new LuaCoreLib.CFunction(___sm_targetPosition);
            /// <summary>
            /// targetPositionHeight has its own delegate pair separate from targetPosition,
            /// matching Save's split between savePosition and savePositionHeight.
            /// </summary>
            static readonly LuaCoreLib.CFunction ___gf_targetPositionHeight = new LuaCoreLib.CFunction(___gm_targetPositionHeight);
            static readonly LuaCoreLib.CFunction ___sf_targetPositionHeight = new LuaCoreLib.CFunction(___sm_targetPositionHeight);
            static readonly LuaCoreLib.CFunction ___gf_projectedControlPosition = new LuaCoreLib.CFunction(___gm_projectedControlPosition);
            static readonly LuaCoreLib.CFunction ___sf_projectedControlPosition = new LuaCoreLib.CFunction(___sm_projectedControlPosition);
            static readonly LuaCoreLib.CFunction ___gf_flyDuration = new LuaCoreLib.CFunction(___gm_flyDuration);
            /// <summary>
            /// flyDuration completes the six field pairs. Each delegate stays referenced through
            /// its static readonly field for as long as the type is loaded.
            /// </summary>
            static readonly LuaCoreLib.CFunction ___sf_flyDuration = new LuaCoreLib.CFunction(___sm_flyDuration);
        }
    }
}
