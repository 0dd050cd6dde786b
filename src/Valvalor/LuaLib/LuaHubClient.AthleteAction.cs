/*
 * Exposes the game's action value types to Lua scripts through precompiled native callbacks that
 * the Lua hub calls directly. In the value-type hubs, each Lua-visible field name is paired with a
 * static getter and setter. A getter copies the struct out of the Lua value at stack slot 1 and
 * pushes one field. A setter copies the struct out, overwrites one field from slot 2 and writes
 * the whole struct back to slot 1. Every struct read and write passes through GetLuaRaw and
 * SetDataRaw to the shared LuaCommonMeta.LuaTransCommon instance, while the enum hub maps
 * ActionType members to Lua numbers and back.
 */
using System;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using UnityEngine;
using MType = System.Type;
using MNumber = System.Double;
using MBoolean = System.Boolean;
using MString = System.String;
using MIntPtr = System.IntPtr;
using MInt32 = System.Int32;
using MUInt32 = System.UInt32;
using Lua_State = System.IntPtr;
using MEnum = System.Int32;
using MThreadStatic = System.ThreadStaticAttribute;
using AOT;
using hub = Valvalor.LuaLib.LuaHub.LuaHubC;
using CFunction = Valvalor.LuaLib.LuaCoreLib.CFunction;
using MethodImplAttribute = System.Runtime.CompilerServices.MethodImplAttribute;
using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;
using MUnityEngine = UnityEngine;
using MAssertionException = UnityEngine.Assertions.AssertionException;
using Object = System.Object;

namespace Valvalor.LuaLib
{
    static public partial class LuaHubClient
    {
        public partial class TypeHubPrecompiled_ActionLayer_Action : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.Action>
        {
            #region precompiled static functions
            /// <summary>
            /// Keeping each callback delegate in a static readonly field keeps it reachable for the
            /// life of the type, so a delegate handed to native Lua is not collected while Lua may
            /// still call it; the initializer binds the method group once.
            /// </summary>
            private static readonly CFunction ___fm_ctor = ___mm_ctor;
            #endregion

            #region precompiled instance field get/set functions

            /// <summary>
            /// Delegates come in pairs per field: ___gf_ serves Lua reads and ___sf_ serves Lua
            /// writes, each bound to the matching ___gm_ or ___sm_ method.
            /// </summary>
            private static readonly CFunction ___gf_athleteAction = ___gm_athleteAction;

            private static readonly CFunction ___sf_athleteAction = ___sm_athleteAction;

            private static readonly CFunction ___gf_actionStartFrame = ___gm_actionStartFrame;

            private static readonly CFunction ___sf_actionStartFrame = ___sm_actionStartFrame;

            private static readonly CFunction ___gf_isStartOnNormalPlayOn = ___gm_isStartOnNormalPlayOn;

            private static readonly CFunction ___sf_isStartOnNormalPlayOn = ___sm_isStartOnNormalPlayOn;

            private static readonly CFunction ___gf_isWithBallAction = ___gm_isWithBallAction;

            private static readonly CFunction ___sf_isWithBallAction = ___sm_isWithBallAction;

            private static readonly CFunction ___gf_nameHash = ___gm_nameHash;

            private static readonly CFunction ___sf_nameHash = ___sm_nameHash;
            /// <summary>
            /// MonoPInvokeCallback marks the static method as callable from native code, which
            /// ahead-of-time compiled Mono/IL2CPP builds need before the method can be passed to
            /// Lua as a C function.
            /// </summary>
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_nameHash(Lua_State l)
            {
                // Setter protocol: slot 1 holds the Action value and slot 2 the new nameHash; the
                // method returns 0 because a field assignment yields no results.
                try
                {
                    // Action is a struct, so __s is a local copy; changing it alone would not
                    // reach the value stored on the Lua side.
                    ActionLayer.Action __s = GetLuaChecked(l, 1);

                    Int32 value;
                    // If reading slot 2 throws, control jumps to the catch before SetDataRaw, so
                    // the Lua-side Action keeps its old nameHash.
                    LuaHub.GetLua(l, 2, out value);
                    __s.nameHash = value;
                    // Writes the modified copy back into slot 1; without this step the Lua
                    // assignment would appear to run but the stored value would keep the old
                    // field.
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    // Catching here stops a managed exception from propagating out of a callback
                    // that native Lua invoked; the error is logged against the Lua state instead.
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___gf_firstBallOffset = ___gm_firstBallOffset;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_firstBallOffset(Lua_State l)
            {
                try
                {
                    // If slot 1 is not a table, GetLuaChecked yields a default Action, so the
                    // getter pushes that default's firstBallOffset instead of failing.
                    ActionLayer.Action __s = GetLuaChecked(l, 1);

                    var v = __s.firstBallOffset;
                    // Overload resolution picks LuaHubClient's PushLua for BallOffset at compile
                    // time from the static type of v.
                    LuaHubClient.PushLua(l, v);
                    // One result: the field value left on top of the stack.
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    // On error nothing is pushed and zero results are reported to the caller.
                    return 0;
                }
            }

            private static readonly CFunction ___sf_firstBallOffset = ___sm_firstBallOffset;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_firstBallOffset(Lua_State l)
            {
                try
                {
                    // Getter and setter share GetLuaChecked, so both treat a non-table slot 1 as a
                    // default Action.
                    ActionLayer.Action __s = GetLuaChecked(l, 1);

                    ActionLayer.BallOffset value;
                    LuaHubClient.GetLua(l, 2, out value);
                    // Replaces the whole firstBallOffset value; lastBallOffset is a separate field
                    // and is untouched.
                    __s.firstBallOffset = value;
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___gf_lastBallOffset = ___gm_lastBallOffset;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_lastBallOffset(Lua_State l)
            {
                try
                {
                    ActionLayer.Action __s = GetLuaChecked(l, 1);

                    // Same copy-out pattern as firstBallOffset; the two offsets are read and
                    // written independently.
                    var v = __s.lastBallOffset;
                    LuaHubClient.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___sf_lastBallOffset = ___sm_lastBallOffset;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_lastBallOffset(Lua_State l)
            {
                try
                {
                    ActionLayer.Action __s = GetLuaChecked(l, 1);

                    ActionLayer.BallOffset value;
                    LuaHubClient.GetLua(l, 2, out value);
                    __s.lastBallOffset = value;
                    // The write-back to slot 1 is what makes the new lastBallOffset visible to
                    // later Lua reads.
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            #endregion

            #region extend function impl

            /// <summary>
            /// Entry point for callers holding only an object: unboxing throws if val is null or
            /// not an Action, and the typed overload's return value is not passed on; IntPtr.Zero
            /// is returned.
            /// </summary>
            public override System.IntPtr PushLua(System.IntPtr l, object val)
            {
                PushLua(l, (ActionLayer.Action)val);
                return System.IntPtr.Zero;
            }

            /// <summary>
            /// Unboxes val and stores it at index; a null or mistyped val throws before anything is
            /// written.
            /// </summary>
            public override void SetData(System.IntPtr l, int index, object val)
            {
                SetDataRaw(l, index, (ActionLayer.Action)val);
            }

            /// <summary>
            /// Returns the struct boxed as object; a slot that does not hold an Action comes back
            /// as a boxed default Action, not null.
            /// </summary>
            public override object GetLuaObject(System.IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }
            #endregion

            /// <summary>
            /// Guards GetLuaRaw with a table test, so nil, a number or any other non-table at index
            /// yields default(Action) without consulting LuaTransCommon.
            /// </summary>
            public static ActionLayer.Action GetLuaChecked(System.IntPtr l, int index)
            {
                if (LuaCoreLib.istable(l, index))
                {
                    return GetLuaRaw(l, index);
                }
                return default(ActionLayer.Action);
            }

            #region common function impl

            // push

            public override System.IntPtr PushLua(System.IntPtr l, ActionLayer.Action val)
            {
                // base. binds non-virtually to the parent's object overload, so this call does not
                // loop back into the object override above, which itself forwards here.
                return base.PushLua(l, (object)val);
            }

            // set data

            public override void SetData(System.IntPtr l, int index, ActionLayer.Action val)
            {
                // Routes through SetDataRaw so instance calls and the static callbacks share one
                // write routine.
                SetDataRaw(l, index, val);
            }

            // get

            public override ActionLayer.Action GetLua(System.IntPtr l, int index)
            {
                // Unlike GetLuaChecked, this performs no table test before asking the translator.
                return GetLuaRaw(l, index);
            }


            // common set data

            public static void SetDataRaw(System.IntPtr l, int index, ActionLayer.Action val)
            {
                // Every setter in this hub ends here: the common translator stores the boxed
                // struct at index, which is how field assignments reach the Lua side.
                LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
            }

            // common get

            public static ActionLayer.Action GetLuaRaw(System.IntPtr l, int index)
            {
                // The translator returns an untyped object; anything that is not an Action,
                // including null, falls through to default(Action).
                Object o = LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
                if (o is ActionLayer.Action)
                    return (ActionLayer.Action)o;
                return default(ActionLayer.Action);
            }

            #endregion
        }
        /// <summary>
        /// Binds ActionLayer.AthleteAction, a value whose fields are an ActionType tag and one
        /// field for each action kind (dribble, pass, shoot, save, intercept, post-shoot).
        /// </summary>
        public class TypeHubPrecompiled_ActionLayer_AthleteAction : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.AthleteAction>
        {
            /// <summary>
            /// Static initialization finishes before any instance constructor runs, so the ___gf_
            /// and ___sf_ delegates read here are already set; each line reuses the _Method stored
            /// under the field name and attaches the precompiled delegate.
            /// </summary>
            public TypeHubPrecompiled_ActionLayer_AthleteAction()
            {
                // Index entries serve Lua reads and NewIndex entries serve Lua writes; each field
                // name registered here gets both.
                _InstanceFieldsIndex["athleteActionType"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["athleteActionType"]._Method , _Precompiled = ___gf_athleteActionType };
                _InstanceFieldsNewIndex["athleteActionType"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["athleteActionType"]._Method , _Precompiled = ___sf_athleteActionType };
                _InstanceFieldsIndex["dribbleAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["dribbleAction"]._Method , _Precompiled = ___gf_dribbleAction };
                _InstanceFieldsNewIndex["dribbleAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["dribbleAction"]._Method , _Precompiled = ___sf_dribbleAction };
                _InstanceFieldsIndex["passAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["passAction"]._Method , _Precompiled = ___gf_passAction };
                _InstanceFieldsNewIndex["passAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["passAction"]._Method , _Precompiled = ___sf_passAction };
                _InstanceFieldsIndex["shootAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["shootAction"]._Method , _Precompiled = ___gf_shootAction };
                _InstanceFieldsNewIndex["shootAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["shootAction"]._Method , _Precompiled = ___sf_shootAction };
                _InstanceFieldsIndex["saveAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["saveAction"]._Method , _Precompiled = ___gf_saveAction };
                _InstanceFieldsNewIndex["saveAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["saveAction"]._Method , _Precompiled = ___sf_saveAction };
                _InstanceFieldsIndex["interceptAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["interceptAction"]._Method , _Precompiled = ___gf_interceptAction };
                _InstanceFieldsNewIndex["interceptAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["interceptAction"]._Method , _Precompiled = ___sf_interceptAction };
                _InstanceFieldsIndex["postShootAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["postShootAction"]._Method , _Precompiled = ___gf_postShootAction };
                _InstanceFieldsNewIndex["postShootAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["postShootAction"]._Method , _Precompiled = ___sf_postShootAction };
            }

            /// <summary>
            /// At static registration only the constructor gets a precompiled delegate, so
            /// constructing an AthleteAction from Lua runs ___mm_ctor.
            /// </summary>
            public override void RegPrecompiledStatic()
            {
                _Ctor._Precompiled = ___fm_ctor;
            }
            #region precompiled static functions
            private static readonly CFunction ___fm_ctor = ___mm_ctor;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___mm_ctor(Lua_State l)
            {
                try
                {
                    // Ignores any arguments on the Lua stack and pushes a default AthleteAction,
                    // so every field starts at its default, e.g. athleteActionType at the enum's
                    // zero value.
                    ActionLayer.AthleteAction __cobj = default(ActionLayer.AthleteAction);
                    LuaHubClient.PushLua(l, __cobj);
                    // One result: the newly pushed value.
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }
            #endregion

            #region precompiled instance field get/set functions

            private static readonly CFunction ___gf_athleteActionType = ___gm_athleteActionType;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_athleteActionType(Lua_State l)
            {
                try
                {
                    // A non-table slot 1 gives a default AthleteAction, so the getter then reports
                    // the zero-valued action type.
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    var v = __s.athleteActionType;
                    LuaHubClient.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___sf_athleteActionType = ___sm_athleteActionType;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_athleteActionType(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    ActionLayer.AthleteAction.ActionType value;
                    // Slot 2 is read through LuaHubClient's ActionType overload of GetLua, picked
                    // by the declared type of value.
                    LuaHubClient.GetLua(l, 2, out value);
                    __s.athleteActionType = value;
                    // Without this write-back the tag change would be lost, because __s is a copy.
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___gf_dribbleAction = ___gm_dribbleAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_dribbleAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    // The Dribble is pushed as its own Lua value; edits made to it through its own
                    // hub write to that value's slot, not to this AthleteAction.
                    var v = __s.dribbleAction;
                    LuaHubClient.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___sf_dribbleAction = ___sm_dribbleAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_dribbleAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    ActionLayer.AthleteAction.Dribble value;
                    LuaHubClient.GetLua(l, 2, out value);
                    // Replaces the whole Dribble sub-value; Lua changes to a Dribble reach this
                    // AthleteAction only when assigned back through dribbleAction, since only this
                    // setter writes to slot 1 here.
                    __s.dribbleAction = value;
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___gf_passAction = ___gm_passAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_passAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    // Same pattern as dribbleAction: a pushed Pass is separate, and changes return
                    // only through the passAction setter.
                    var v = __s.passAction;
                    LuaHubClient.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___sf_passAction = ___sm_passAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_passAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    ActionLayer.AthleteAction.Pass value;
                    LuaHubClient.GetLua(l, 2, out value);
                    // Replaces the entire Pass field at once.
                    __s.passAction = value;
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___gf_shootAction = ___gm_shootAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_shootAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    // Reading shootAction pushes the Shoot value as a separate Lua value.
                    var v = __s.shootAction;
                    LuaHubClient.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___sf_shootAction = ___sm_shootAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_shootAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    ActionLayer.AthleteAction.Shoot value;
                    LuaHubClient.GetLua(l, 2, out value);
                    // Replaces the whole Shoot field, then the write-back below makes it visible.
                    __s.shootAction = value;
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___gf_saveAction = ___gm_saveAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_saveAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    // Save is pushed through LuaHubClient's overload for its type, like the other
                    // sub-actions.
                    var v = __s.saveAction;
                    LuaHubClient.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___sf_saveAction = ___sm_saveAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_saveAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    ActionLayer.AthleteAction.Save value;
                    LuaHubClient.GetLua(l, 2, out value);
                    // Replaces the whole Save field.
                    __s.saveAction = value;
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___gf_interceptAction = ___gm_interceptAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_interceptAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    var v = __s.interceptAction;
                    // Unlike the other sub-action getters, Intercept is pushed through
                    // LuaHub.PushLua rather than LuaHubClient's overloads.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___sf_interceptAction = ___sm_interceptAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_interceptAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    ActionLayer.AthleteAction.Intercept value;
                    // Slot 2 is likewise read through LuaHub.GetLua for the Intercept type.
                    LuaHub.GetLua(l, 2, out value);
                    __s.interceptAction = value;
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___gf_postShootAction = ___gm_postShootAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_postShootAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    // Post-shoot data is pushed as its own value; reassign postShootAction to
                    // store changes.
                    var v = __s.postShootAction;
                    LuaHubClient.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___sf_postShootAction = ___sm_postShootAction;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_postShootAction(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction __s = GetLuaChecked(l, 1);

                    ActionLayer.AthleteAction.PostShoot value;
                    LuaHubClient.GetLua(l, 2, out value);
                    // Replaces the whole PostShoot field.
                    __s.postShootAction = value;
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            #endregion

            #region extend function impl

            /// <summary>
            /// Unboxing throws if val is null or not an AthleteAction; the typed overload's return
            /// value is dropped and IntPtr.Zero returned.
            /// </summary>
            public override System.IntPtr PushLua(System.IntPtr l, object val)
            {
                PushLua(l, (ActionLayer.AthleteAction)val);
                return System.IntPtr.Zero;
            }

            public override void SetData(System.IntPtr l, int index, object val)
            {
                // A mistyped val throws before the translator is reached.
                SetDataRaw(l, index, (ActionLayer.AthleteAction)val);
            }

            public override object GetLuaObject(System.IntPtr l, int index)
            {
                // Never returns null: a missing or mismatched slot yields a boxed default
                // AthleteAction.
                return GetLuaRaw(l, index);
            }
            #endregion

            public static ActionLayer.AthleteAction GetLuaChecked(System.IntPtr l, int index)
            {
                // Only tables reach GetLuaRaw; any other Lua type gives default(AthleteAction).
                if (LuaCoreLib.istable(l, index))
                {
                    return GetLuaRaw(l, index);
                }
                return default(ActionLayer.AthleteAction);
            }

            #region common function impl

            // push

            public override System.IntPtr PushLua(System.IntPtr l, ActionLayer.AthleteAction val)
            {
                // Non-virtual base call to the object overload, avoiding a cycle with the object
                // override above.
                return base.PushLua(l, (object)val);
            }

            // set data

            public override void SetData(System.IntPtr l, int index, ActionLayer.AthleteAction val)
            {
                SetDataRaw(l, index, val);
            }

            // get

            public override ActionLayer.AthleteAction GetLua(System.IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }


            // common set data

            public static void SetDataRaw(System.IntPtr l, int index, ActionLayer.AthleteAction val)
            {
                // Shared write path for all setters in this hub.
                LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
            }

            // common get

            public static ActionLayer.AthleteAction GetLuaRaw(System.IntPtr l, int index)
            {
                // Non-AthleteAction results, including null, fall through to
                // default(AthleteAction).
                Object o = LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
                if (o is ActionLayer.AthleteAction)
                    return (ActionLayer.AthleteAction)o;
                return default(ActionLayer.AthleteAction);
            }

            #endregion
            /// <summary>
            /// Creating these instances runs each nested hub's constructor; for Dribble that
            /// attaches its precompiled isFouled, isStolen, stealAthlete and foulAthlete accessors.
            /// </summary>
            public static TypeHubPrecompiled_ActionLayer_AthleteAction_Dribble ___tp_ActionLayer_AthleteAction_Dribble = new TypeHubPrecompiled_ActionLayer_AthleteAction_Dribble();
            public static TypeHubPrecompiled_ActionLayer_AthleteAction_Pass ___tp_ActionLayer_AthleteAction_Pass = new TypeHubPrecompiled_ActionLayer_AthleteAction_Pass();
            public static TypeHubPrecompiled_ActionLayer_AthleteAction_Save ___tp_ActionLayer_AthleteAction_Save = new TypeHubPrecompiled_ActionLayer_AthleteAction_Save();
            public static TypeHubPrecompiled_ActionLayer_AthleteAction_PostShoot ___tp_ActionLayer_AthleteAction_PostShoot = new TypeHubPrecompiled_ActionLayer_AthleteAction_PostShoot();
            public static TypeHubPrecompiled_ActionLayer_AthleteAction_ActionType ___tp_ActionLayer_AthleteAction_ActionType = new TypeHubPrecompiled_ActionLayer_AthleteAction_ActionType();
            public static TypeHubPrecompiled_ActionLayer_AthleteAction_Shoot ___tp_ActionLayer_AthleteAction_Shoot = new TypeHubPrecompiled_ActionLayer_AthleteAction_Shoot();
        }
        /// <summary>
        /// Presents ActionType to Lua as numbers, with member names reachable as static fields of
        /// the type.
        /// </summary>
        public class TypeHubPrecompiled_ActionLayer_AthleteAction_ActionType : LuaTypeHub.TypeHubEnumPrecompiled<ActionLayer.AthleteAction.ActionType>
        {
            public TypeHubPrecompiled_ActionLayer_AthleteAction_ActionType()
            {
            }

            public override void RegPrecompiledStatic()
            {
                // Only PostShoot and Save are given precompiled getters here; any other member
                // names keep the entry already stored for them.
                _StaticFieldsIndex["PostShoot"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _StaticFieldsIndex["PostShoot"]._Method , _Precompiled = ___sgf_PostShoot };
                _StaticFieldsIndex["Save"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _StaticFieldsIndex["Save"]._Method , _Precompiled = ___sgf_Save };
            }
            #region precompiled static static field get functions
            private static readonly CFunction ___sgf_PostShoot = ___sgm_PostShoot;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sgm_PostShoot(Lua_State l)
            {
                try
                {
                    // Pushes the enum member itself; how it appears in Lua is left to
                    // LuaHubClient's ActionType overload.
                    ActionLayer.AthleteAction.ActionType v = ActionLayer.AthleteAction.ActionType.PostShoot;
                    LuaHubClient.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            private static readonly CFunction ___sgf_Save = ___sgm_Save;
            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sgm_Save(Lua_State l)
            {
                try
                {
                    ActionLayer.AthleteAction.ActionType v = ActionLayer.AthleteAction.ActionType.Save;
                    LuaHubClient.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            #endregion

            /// <summary>
            /// The cast goes through the enum's underlying integer type and truncates toward zero,
            /// so a Lua number 2.7 becomes the member with value 2; nothing checks that the result
            /// is a defined member.
            /// </summary>
            public override ActionLayer.AthleteAction.ActionType ConvertFromNum(double val)
            {
                return (ActionLayer.AthleteAction.ActionType)val;
            }
            public override double ConvertToNum(ActionLayer.AthleteAction.ActionType val)
            {
                // Widens the underlying value to double, e.g. a member with value 3 becomes 3.0 in
                // Lua.
                return (int)val;
            }
        }
        public partial class TypeHubPrecompiled_ActionLayer_AthleteAction_Dribble : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.AthleteAction.Dribble>
        {
            /// <summary>
            /// Attaches precompiled accessors for four Dribble fields, keeping the _Method already
            /// stored under each name.
            /// </summary>
            public TypeHubPrecompiled_ActionLayer_AthleteAction_Dribble()
            {
                _InstanceFieldsIndex["isFouled"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["isFouled"]._Method , _Precompiled = ___gf_isFouled };
                _InstanceFieldsNewIndex["isFouled"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["isFouled"]._Method , _Precompiled = ___sf_isFouled };
                _InstanceFieldsIndex["isStolen"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["isStolen"]._Method , _Precompiled = ___gf_isStolen };
                _InstanceFieldsNewIndex["isStolen"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["isStolen"]._Method , _Precompiled = ___sf_isStolen };
                _InstanceFieldsIndex["stealAthlete"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["stealAthlete"]._Method , _Precompiled = ___gf_stealAthlete };
                _InstanceFieldsNewIndex["stealAthlete"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["stealAthlete"]._Method , _Precompiled = ___sf_stealAthlete };
                _InstanceFieldsIndex["foulAthlete"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["foulAthlete"]._Method , _Precompiled = ___gf_foulAthlete };
                _InstanceFieldsNewIndex["foulAthlete"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["foulAthlete"]._Method , _Precompiled = ___sf_foulAthlete };
            }

            /// <summary>
            /// Leaves the static entries as they are, so unlike AthleteAction no precompiled
            /// constructor is attached.
            /// </summary>
            public override void RegPrecompiledStatic()
            {
            }
            #region precompiled instance field get/set functions

            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___gm_isFouled(Lua_State l)
            {
                try
                {
                    // A non-table slot 1 yields a default Dribble, so isFouled then reads false.
                    ActionLayer.AthleteAction.Dribble __s = GetLuaChecked(l, 1);

                    var v = __s.isFouled;
                    // bool goes through LuaHub's overload rather than LuaHubClient's.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }

            [MonoPInvokeCallback(typeof(CFunction))]
            static int ___sm_isFouled(Lua_State l)
            {
                try
                {
                    // Copy out first, since Dribble is handled here as a value held in Lua.
                    ActionLayer.AthleteAction.Dribble __s = GetLuaChecked(l, 1);

                    Boolean value;
                    LuaHub.GetLua(l, 2, out value);
                    __s.isFouled = value;
                    // Writes the updated copy back to slot 1, as every setter in these hubs does.
                    SetDataRaw(l, 1, __s);
                    return 0;
                }
                catch (Exception e)
                {
                    LuaHub.LogError(l, e);
                    return 0;
                }
            }
            #endregion
        }
    }
}
