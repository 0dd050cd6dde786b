/*
 * Binds game types to the Lua runtime through precompiled native callbacks, so a script's member
 * access can run a fixed C# thunk stored alongside each entry's existing _Method. Every thunk
 * follows one pattern: read the receiver and any arguments from fixed Lua stack slots with GetLua,
 * call the member, push any result with PushLua, and return how many values were pushed.
 * Registration overwrites an entry already held in the hub's member tables with a
 * LuaMetaCallWithPrecompiled that copies the old _Method and adds the thunk. Instance members are
 * registered in constructors and static members in RegPrecompiledStatic. Each thunk catches
 * exceptions, logs them, and reports zero results to Lua.
 */
namespace Valvalor.LuaLib
{
                using System;
                using UnityEngine;
                
        public static partial class LuaHubClient
        {
                public partial class TypeHubPrecompiled_AthleteLabels : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
                {

                    /// <summary>
                    /// The empty override registers no static thunks and does not call the base
                    /// implementation, so static lookups for this hub keep whatever entries they
                    /// already hold.
                    /// </summary>
                    public override void RegPrecompiledStatic()
                    {
                    }
                    // Metamethod for accessing members
                    private static readonly LuaCoreLib.CFunction ___fm_AddLabel = new LuaCoreLib.CFunction(___mm_AddLabel);
                    /// <summary>
                    /// Native entry point for a Lua call of AddLabel, with the receiver in slot 1
                    /// and eight arguments in slots 2 to 9. The MonoPInvokeCallback attribute lets
                    /// an ahead-of-time build expose this static method to native code. The static
                    /// readonly field above keeps one delegate instance reachable, so the function
                    /// pointer Lua holds stays valid.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_AddLabel(IntPtr l)
                    {
                        // Argument conversion sits inside the try, so a failed read from the stack
                        // is handled the same way as an exception thrown by AddLabel itself.
                        try
                        {
                            // Slot 1 is the receiver, read through the client overload used for
                            // project types. For a colon call such as labels:AddLabel(a, b, pos,
                            // size, true, false, 1.5, c), labels lands in slot 1, pos in 4, 1.5 in
                            // 8 and c in 9.
                            global::AthleteLabels __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            global::UnityEngine.GameObject __cl_p1; LuaHub.GetLua(l, 2, out __cl_p1);
                            global::UnityEngine.GameObject __cl_p2; LuaHub.GetLua(l, 3, out __cl_p2);
                            // The vectors are read through ref rather than out, and C# only allows
                            // ref on a definitely assigned variable, hence the default assignment
                            // before each read.
                            global::UnityEngine.Vector3 __cl_p3 = default; LuaHub.GetLua(l, 4, ref __cl_p3);
                            global::UnityEngine.Vector2 __cl_p4 = default; LuaHub.GetLua(l, 5, ref __cl_p4);
                            bool __cl_p5; LuaHub.GetLua(l, 6, out __cl_p5);
                            bool __cl_p6; LuaHub.GetLua(l, 7, out __cl_p6);
                            float __cl_p7; LuaHub.GetLua(l, 8, out __cl_p7);
                            global::UnityEngine.GameObject __cl_p8; LuaHub.GetLua(l, 9, out __cl_p8);
                            // The converted values are passed in the same order as their stack
                            // slots. Any side effects AddLabel makes before it throws stay in
                            // place, because the catch only logs.
                            __cl_p0.AddLabel(__cl_p1, __cl_p2, __cl_p3, __cl_p4, __cl_p5, __cl_p6, __cl_p7, __cl_p8);
                            // AddLabel returns nothing, so no value is pushed and the count given
                            // back to Lua is 0.
                            return 0;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            // The exception goes to LuaHub.LogError together with the Lua state
                            // and is not rethrown, so it does not unwind through the native frames
                            // that called this thunk. Returning 0 tells Lua that no values were
                            // pushed.
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_RemoveLabel = new LuaCoreLib.CFunction(___mm_RemoveLabel);
                    /// <summary>
                    /// RemoveLabel thunk: slot 1 holds the AthleteLabels receiver and slot 2 the
                    /// GameObject to pass on. It returns no values to Lua whether the call succeeds
                    /// or fails.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_RemoveLabel(IntPtr l)
                    {
                        try
                        {
                            global::AthleteLabels __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            global::UnityEngine.GameObject __cl_p1; LuaHub.GetLua(l, 2, out __cl_p1);
                            __cl_p0.RemoveLabel(__cl_p1);
                            return 0;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                }
                /// <summary>
                /// Exposes four float static members of Constants to Lua. Each name in the static
                /// field index gets a thunk that reads the value on access and pushes it as one Lua
                /// number.
                /// </summary>
                public class TypeHubPrecompiled_Constants : LuaTypeHub.TypeHubCommonPrecompiled
                {
                    /// <summary>
                    /// Binds the hub to the Constants type by forwarding it to the general
                    /// constructor.
                    /// </summary>
                    public TypeHubPrecompiled_Constants() : this(typeof(global::Constants))
                    {
                    }
                    /// <summary>
                    /// Forwards the given type to the base hub. No instance entries are touched
                    /// here, so every thunk of this class is attached in RegPrecompiledStatic.
                    /// </summary>
                    public TypeHubPrecompiled_Constants(System.Type type) : base(type)
                    {
                    }

                    /// <summary>
                    /// Each line reads the _Method of the entry already stored under the field name
                    /// and stores a new LuaMetaCallWithPrecompiled under the same key, so those
                    /// entries must be present before this runs. The four lines touch separate
                    /// keys, so their order has no effect.
                    /// </summary>
                    public override void RegPrecompiledStatic()
                    {
                        _StaticFieldsIndex["PitXLength"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsIndex["PitXLength"]._Method, _Precompiled = ___sgf_PitXLength };
                        _StaticFieldsIndex["PitZLength"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsIndex["PitZLength"]._Method, _Precompiled = ___sgf_PitZLength };
                        _StaticFieldsIndex["GoalPostHalfDistance"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsIndex["GoalPostHalfDistance"]._Method, _Precompiled = ___sgf_GoalPostHalfDistance };
                        _StaticFieldsIndex["GoalCrossbarHeight"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsIndex["GoalCrossbarHeight"]._Method, _Precompiled = ___sgf_GoalCrossbarHeight };
                    }


                    /// <summary>
                    /// The static readonly field holds a single delegate for the life of the
                    /// program, so the pointer handed to Lua is not collected. RegPrecompiledStatic
                    /// stores this same instance.
                    /// </summary>
                    private static readonly LuaCoreLib.CFunction ___sgf_PitXLength = new LuaCoreLib.CFunction(___sgm_PitXLength);
                    /// <summary>
                    /// Getter thunk for PitXLength. It reads nothing from the stack because the
                    /// value is static and needs no receiver.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___sgm_PitXLength(IntPtr l)
                    {
                        try
                        {
                            // The value is read from Constants at each call, not captured when the
                            // thunk is registered.
                            float __flush_value__ = global::Constants.PitXLength;
                            LuaHub.PushLua(l, __flush_value__);
                            // Returning 1 tells Lua that the single pushed float is the result of
                            // the field read.
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            // On failure nothing is pushed and 0 is returned, so after the error
                            // is logged the field read gives Lua no value.
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___sgf_PitZLength = new LuaCoreLib.CFunction(___sgm_PitZLength);
                    /// <summary>
                    /// Same getter pattern for PitZLength: no stack slots are read, and one float
                    /// is pushed and counted.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___sgm_PitZLength(IntPtr l)
                    {
                        try
                        {
                            float __flush_value__ = global::Constants.PitZLength;
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___sgf_GoalPostHalfDistance = new LuaCoreLib.CFunction(___sgm_GoalPostHalfDistance);
                    /// <summary>
                    /// Getter for GoalPostHalfDistance. A Lua read of the field runs this thunk and
                    /// receives the float as a number.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___sgm_GoalPostHalfDistance(IntPtr l)
                    {
                        try
                        {
                            float __flush_value__ = global::Constants.GoalPostHalfDistance;
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___sgf_GoalCrossbarHeight = new LuaCoreLib.CFunction(___sgm_GoalCrossbarHeight);
                    /// <summary>
                    /// Getter for GoalCrossbarHeight, with the same return counts: 1 with the
                    /// pushed value on success, 0 with nothing pushed after a logged exception.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___sgm_GoalCrossbarHeight(IntPtr l)
                    {
                        try
                        {
                            float __flush_value__ = global::Constants.GoalCrossbarHeight;
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                }
                /// <summary>
                /// Binds EmulatorInput for Lua. The constructor attaches thunks to twenty instance
                /// methods, and RegPrecompiledStatic attaches one to the static GetInstance.
                /// GetInstance returns an EmulatorInput, which a script can then pass as the slot 1
                /// receiver of the instance thunks.
                /// </summary>
                public class TypeHubPrecompiled_EmulatorInput : LuaTypeHub.TypeHubCommonPrecompiled
                {
                    /// <summary>
                    /// Targets the EmulatorInput type through the general constructor.
                    /// </summary>
                    public TypeHubPrecompiled_EmulatorInput() : this(typeof(global::EmulatorInput))
                    {
                    }
                    /// <summary>
                    /// The base(type) call runs before this body. Each following line reads the
                    /// _Method of the entry it replaces, so the instance method table must already
                    /// hold each of these names. The lines touch separate keys, so their order has
                    /// no effect.
                    /// </summary>
                    public TypeHubPrecompiled_EmulatorInput(System.Type type) : base(type)
                    {
                // member caching
                _InstanceMethods["SetInitializerJson"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["SetInitializerJson"]._Method, _Precompiled = ___fm_SetInitializerJson };
                // Setter-style and getter-style methods are registered the same way. Only the
                // thunk differs, and it decides how many stack slots are read and how many results
                // are pushed.
                _InstanceMethods["SetFormationJson"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["SetFormationJson"]._Method, _Precompiled = ___fm_SetFormationJson };
                _InstanceMethods["GetIsTacticsChanged"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetIsTacticsChanged"]._Method, _Precompiled = ___fm_GetIsTacticsChanged };
                _InstanceMethods["GetManualOperateTypeValue"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetManualOperateTypeValue"]._Method, _Precompiled = ___fm_GetManualOperateTypeValue };
                _InstanceMethods["GetManualOperateTargetOnfieldId"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetManualOperateTargetOnfieldId"]._Method, _Precompiled = ___fm_GetManualOperateTargetOnfieldId };
                _InstanceMethods["GetManualOperateDirectionIndex"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetManualOperateDirectionIndex"]._Method, _Precompiled = ___fm_GetManualOperateDirectionIndex };
                _InstanceMethods["ClearManualOperateType"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["ClearManualOperateType"]._Method, _Precompiled = ___fm_ClearManualOperateType };
                _InstanceMethods["SetManualOperateDirectionIndex"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["SetManualOperateDirectionIndex"]._Method, _Precompiled = ___fm_SetManualOperateDirectionIndex };
                _InstanceMethods["SetManualOperateTargetOnfieldId"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["SetManualOperateTargetOnfieldId"]._Method, _Precompiled = ___fm_SetManualOperateTargetOnfieldId };
                _InstanceMethods["GetIsTouchShoot"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetIsTouchShoot"]._Method, _Precompiled = ___fm_GetIsTouchShoot };
                _InstanceMethods["GetShootTargetPositionX"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetShootTargetPositionX"]._Method, _Precompiled = ___fm_GetShootTargetPositionX };
                _InstanceMethods["GetShootTargetPositionY"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetShootTargetPositionY"]._Method, _Precompiled = ___fm_GetShootTargetPositionY };
                _InstanceMethods["GetIsShootHigh"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetIsShootHigh"]._Method, _Precompiled = ___fm_GetIsShootHigh };
                _InstanceMethods["GetShootTargetPositionHeight"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetShootTargetPositionHeight"]._Method, _Precompiled = ___fm_GetShootTargetPositionHeight };
                _InstanceMethods["GetShootControlPointX"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetShootControlPointX"]._Method, _Precompiled = ___fm_GetShootControlPointX };
                _InstanceMethods["GetShootControlPointY"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetShootControlPointY"]._Method, _Precompiled = ___fm_GetShootControlPointY };
                _InstanceMethods["GetFlyDuration"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetFlyDuration"]._Method, _Precompiled = ___fm_GetFlyDuration };
                _InstanceMethods["GetIsFormationChanged"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetIsFormationChanged"]._Method, _Precompiled = ___fm_GetIsFormationChanged };
                _InstanceMethods["SetIsFormationChanged"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["SetIsFormationChanged"]._Method, _Precompiled = ___fm_SetIsFormationChanged };
                // The key is looked up by exact string, so GetFormatonJson must match the name as
                // the table stores it.
                _InstanceMethods["GetFormatonJson"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetFormatonJson"]._Method, _Precompiled = ___fm_GetFormatonJson };
            }


                    /// <summary>
                    /// GetInstance is the only static entry given a thunk here. It is stored in the
                    /// static method table, separate from the instance entries set up in the
                    /// constructor.
                    /// </summary>
                    public override void RegPrecompiledStatic()
                    {
                        _StaticMethods["GetInstance"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["GetInstance"]._Method, _Precompiled = ___sfm_GetInstance };
                    }

                    // Metamethod for accessing members
                    private static readonly LuaCoreLib.CFunction ___fm_SetInitializerJson = new LuaCoreLib.CFunction(___mm_SetInitializerJson);
                    /// <summary>
                    /// Reads the receiver from slot 1 and a string from slot 2, then passes the
                    /// string straight to SetInitializerJson. Nothing is pushed, so the Lua call
                    /// yields no values.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_SetInitializerJson(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            System.String __cl_p1; LuaHub.GetLua(l, 2, out __cl_p1);
                            __cl_p0.SetInitializerJson(__cl_p1);
                            return 0;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_SetFormationJson = new LuaCoreLib.CFunction(___mm_SetFormationJson);
                    /// <summary>
                    /// Same two-slot shape as SetInitializerJson: the slot 2 string is forwarded to
                    /// SetFormationJson, and 0 results are returned.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_SetFormationJson(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            System.String __cl_p1; LuaHub.GetLua(l, 2, out __cl_p1);
                            __cl_p0.SetFormationJson(__cl_p1);
                            return 0;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetIsTacticsChanged = new LuaCoreLib.CFunction(___mm_GetIsTacticsChanged);
                    /// <summary>
                    /// Query thunk: only slot 1 is read. The bool result is pushed as a Lua
                    /// boolean, and the count 1 makes it the call's single return value.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetIsTacticsChanged(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            bool __flush_value__ = __cl_p0.GetIsTacticsChanged();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetManualOperateTypeValue = new LuaCoreLib.CFunction(___mm_GetManualOperateTypeValue);
                    /// <summary>
                    /// Pushes the Int32 from GetManualOperateTypeValue as a Lua number. A script
                    /// calling input:GetManualOperateTypeValue() with input in slot 1 gets exactly
                    /// one value back.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetManualOperateTypeValue(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            System.Int32 __flush_value__ = __cl_p0.GetManualOperateTypeValue();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetManualOperateTargetOnfieldId = new LuaCoreLib.CFunction(___mm_GetManualOperateTargetOnfieldId);
                    /// <summary>
                    /// Same single-result shape as the other Int32 getters: it reads the receiver,
                    /// calls GetManualOperateTargetOnfieldId, and pushes one number.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetManualOperateTargetOnfieldId(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            System.Int32 __flush_value__ = __cl_p0.GetManualOperateTargetOnfieldId();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetManualOperateDirectionIndex = new LuaCoreLib.CFunction(___mm_GetManualOperateDirectionIndex);
                    /// <summary>
                    /// Pushes the Int32 from GetManualOperateDirectionIndex. This is the read side
                    /// of SetManualOperateDirectionIndex below, but this thunk itself keeps no
                    /// state.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetManualOperateDirectionIndex(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            System.Int32 __flush_value__ = __cl_p0.GetManualOperateDirectionIndex();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_ClearManualOperateType = new LuaCoreLib.CFunction(___mm_ClearManualOperateType);
                    /// <summary>
                    /// Only the receiver is read and nothing is pushed, so the Lua call yields no
                    /// values. Its effect lies wholly in ClearManualOperateType.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_ClearManualOperateType(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            __cl_p0.ClearManualOperateType();
                            return 0;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_SetManualOperateDirectionIndex = new LuaCoreLib.CFunction(___mm_SetManualOperateDirectionIndex);
                    /// <summary>
                    /// GetLua converts slot 2 to Int32 before the call. With
                    /// input:SetManualOperateDirectionIndex(2), input sits in slot 1 and 2 is
                    /// passed on.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_SetManualOperateDirectionIndex(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            System.Int32 __cl_p1; LuaHub.GetLua(l, 2, out __cl_p1);
                            __cl_p0.SetManualOperateDirectionIndex(__cl_p1);
                            return 0;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_SetManualOperateTargetOnfieldId = new LuaCoreLib.CFunction(___mm_SetManualOperateTargetOnfieldId);
                    /// <summary>
                    /// Mirrors the direction setter: the receiver is read from slot 1 and the Int32
                    /// from slot 2 is handed to SetManualOperateTargetOnfieldId, with no results.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_SetManualOperateTargetOnfieldId(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            System.Int32 __cl_p1; LuaHub.GetLua(l, 2, out __cl_p1);
                            __cl_p0.SetManualOperateTargetOnfieldId(__cl_p1);
                            return 0;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetIsTouchShoot = new LuaCoreLib.CFunction(___mm_GetIsTouchShoot);
                    /// <summary>
                    /// Pushes the bool from GetIsTouchShoot as the single result.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetIsTouchShoot(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            bool __flush_value__ = __cl_p0.GetIsTouchShoot();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetShootTargetPositionX = new LuaCoreLib.CFunction(___mm_GetShootTargetPositionX);
                    /// <summary>
                    /// Each coordinate has its own thunk, so a script that needs both X and Y makes
                    /// two calls, each crossing into C# once. This one pushes the X float.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetShootTargetPositionX(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            float __flush_value__ = __cl_p0.GetShootTargetPositionX();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetShootTargetPositionY = new LuaCoreLib.CFunction(___mm_GetShootTargetPositionY);
                    /// <summary>
                    /// Pushes the float from GetShootTargetPositionY. The shape is the same as X:
                    /// receiver only, one result.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetShootTargetPositionY(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            float __flush_value__ = __cl_p0.GetShootTargetPositionY();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetIsShootHigh = new LuaCoreLib.CFunction(___mm_GetIsShootHigh);
                    /// <summary>
                    /// Pushes the bool from GetIsShootHigh as one Lua boolean.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetIsShootHigh(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            bool __flush_value__ = __cl_p0.GetIsShootHigh();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetShootTargetPositionHeight = new LuaCoreLib.CFunction(___mm_GetShootTargetPositionHeight);
                    /// <summary>
                    /// Pushes the float from GetShootTargetPositionHeight. It reads no argument
                    /// beyond the receiver.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetShootTargetPositionHeight(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            float __flush_value__ = __cl_p0.GetShootTargetPositionHeight();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetShootControlPointX = new LuaCoreLib.CFunction(___mm_GetShootControlPointX);
                    /// <summary>
                    /// Pushes the float from GetShootControlPointX as one number.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetShootControlPointX(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            float __flush_value__ = __cl_p0.GetShootControlPointX();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetShootControlPointY = new LuaCoreLib.CFunction(___mm_GetShootControlPointY);
                    /// <summary>
                    /// Pushes the float from GetShootControlPointY. A script pairs it with the X
                    /// thunk in two separate calls.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetShootControlPointY(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            float __flush_value__ = __cl_p0.GetShootControlPointY();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetFlyDuration = new LuaCoreLib.CFunction(___mm_GetFlyDuration);
                    /// <summary>
                    /// Pushes the float from GetFlyDuration as the single result.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetFlyDuration(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            float __flush_value__ = __cl_p0.GetFlyDuration();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetIsFormationChanged = new LuaCoreLib.CFunction(___mm_GetIsFormationChanged);
                    /// <summary>
                    /// Pushes the bool from GetIsFormationChanged. It reads the receiver only and
                    /// does not alter the flag itself.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetIsFormationChanged(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            bool __flush_value__ = __cl_p0.GetIsFormationChanged();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_SetIsFormationChanged = new LuaCoreLib.CFunction(___mm_SetIsFormationChanged);
                    /// <summary>
                    /// Slot 2 is read as a bool, so input:SetIsFormationChanged(false) passes false
                    /// to the method. The thunk pushes nothing and returns 0.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_SetIsFormationChanged(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            System.Boolean __cl_p1; LuaHub.GetLua(l, 2, out __cl_p1);
                            __cl_p0.SetIsFormationChanged(__cl_p1);
                            return 0;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    private static readonly LuaCoreLib.CFunction ___fm_GetFormatonJson = new LuaCoreLib.CFunction(___mm_GetFormatonJson);
                    /// <summary>
                    /// Pushes the string returned by GetFormatonJson as one value. The string is
                    /// passed to PushLua as returned, and this thunk adds no check of its own.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___mm_GetFormatonJson(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __cl_p0; LuaHubClient.GetLua(l, 1, out __cl_p0);
                            string __flush_value__ = __cl_p0.GetFormatonJson();
                            LuaHub.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                    // Metamethod for invoking static methods
                    private static readonly LuaCoreLib.CFunction ___sfm_GetInstance = new LuaCoreLib.CFunction(___smm_GetInstance);
                    /// <summary>
                    /// The static thunk reads no stack slots because GetInstance takes no receiver
                    /// or arguments. The instance is pushed through the client overload used for
                    /// project types and counted as one value.
                    /// </summary>
                    [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
                    private static int ___smm_GetInstance(IntPtr l)
                    {
                        try
                        {
                            global::EmulatorInput __flush_value__ = global::EmulatorInput.GetInstance();
                            LuaHubClient.PushLua(l, __flush_value__);
                            return 1;
                        }
                        catch (System.Exception __unity_exception__)
                        {
                            // An exception from GetInstance is logged, and 0 results means the
                            // script receives no instance to call the thunks above with.
                            LuaHub.LogError(l, __unity_exception__);
                            return 0;
                        }
                    }

                }
                public partial class TypeHubPrecompiled_FingerTest : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
                {

                    /// <summary>
                    /// Like the other empty override, it registers no static thunks and skips the
                    /// base implementation.
                    /// </summary>
                    public override void RegPrecompiledStatic()
                    {
                    }

                    // Methods
                    public TypeHubPrecompiled_FingerTest() : this(typeof(global::FingerTest))
                    {
                    }
                    /// <summary>
                    /// Runs after base(type) has finished, so it can copy each existing entry's
                    /// _Method. It attaches thunks for five instance methods and the ball field.
                    /// The field needs two entries, one in the index table and one in the new-index
                    /// table, since reading and assigning a field are separate lookups.
                    /// </summary>
                    public TypeHubPrecompiled_FingerTest(System.Type type) : base(type)
                    {
                // member caching
                _InstanceMethods["AddBallEffect"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["AddBallEffect"]._Method, _Precompiled = ___fm_AddBallEffect };
                _InstanceMethods["OnTouchShootActivated"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["OnTouchShootActivated"]._Method, _Precompiled = ___fm_OnTouchShootActivated };
                _InstanceMethods["GetBallPosOnCanvas"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetBallPosOnCanvas"]._Method, _Precompiled = ___fm_GetBallPosOnCanvas };
                _InstanceMethods["PlayShootBallEffect"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["PlayShootBallEffect"]._Method, _Precompiled = ___fm_PlayShootBallEffect };
                _InstanceMethods["InitBallEffect"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["InitBallEffect"]._Method, _Precompiled = ___fm_InitBallEffect };
                // The key "ball" appears in both tables, each with its own thunk and its own
                // copied _Method, so read and write handling can differ. The new-index entry must
                // already exist, just as the index entry must.
                _InstanceFieldsIndex["ball"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["ball"]._Method, _Precompiled = ___gf_ball };
                _InstanceFieldsNewIndex["ball"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["ball"]._Method, _Precompiled = ___sf_ball };
            }

                }
        }
}
