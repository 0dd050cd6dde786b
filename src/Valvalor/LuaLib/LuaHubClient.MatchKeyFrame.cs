/*
 * Exposes ActionLayer.MatchKeyFrame to Lua through a hub whose constructor callback and Time,
 * MatchEvent, MatchInfo and MatchStatsJson getters and setters run as precompiled native
 * callbacks. The hub's constructor swaps the index and newindex entries of those four fields for
 * entries carrying the callbacks, and RegPrecompiledStatic attaches the constructor callback. Each
 * getter reads the frame from slot 1 and pushes one field. Each setter reads slot 2, assigns the
 * field and writes the frame back to slot 1 with SetDataRaw. The nested MatchInfo travels through
 * LuaHubClient's PushLua and GetLua, while the other fields use LuaHub's.
 */
using System;
using UnityEngine;
using AOT;

namespace Valvalor.LuaLib
{
    public static partial class LuaHubClient
    {
        public class TypeHubPrecompiled_ActionLayer_MatchKeyFrame : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.MatchKeyFrame>
        {
            /// <summary>
            /// One CFunction per callback, built once and held for the life of the type, so
            /// registration always hands out the same delegate instance.
            /// </summary>
            private static readonly LuaCoreLib.CFunction ___fm_ctor = new LuaCoreLib.CFunction(___mm_ctor);
            private static readonly LuaCoreLib.CFunction ___gf_Time = new LuaCoreLib.CFunction(___gm_Time);
            private static readonly LuaCoreLib.CFunction ___sf_Time = new LuaCoreLib.CFunction(___sm_Time);
            private static readonly LuaCoreLib.CFunction ___gf_MatchEvent = new LuaCoreLib.CFunction(___gm_MatchEvent);
            private static readonly LuaCoreLib.CFunction ___sf_MatchEvent = new LuaCoreLib.CFunction(___sm_MatchEvent);
            private static readonly LuaCoreLib.CFunction ___gf_MatchInfo = new LuaCoreLib.CFunction(___gm_MatchInfo);
            private static readonly LuaCoreLib.CFunction ___sf_MatchInfo = new LuaCoreLib.CFunction(___sm_MatchInfo);
            private static readonly LuaCoreLib.CFunction ___gf_MatchStatsJson = new LuaCoreLib.CFunction(___gm_MatchStatsJson);
            private static readonly LuaCoreLib.CFunction ___sf_MatchStatsJson = new LuaCoreLib.CFunction(___sm_MatchStatsJson);

            /// <summary>
            /// Runs after the base constructor, which must already have filled _InstanceFieldsIndex
            /// and _InstanceFieldsNewIndex for all four fields, because each line below reads the
            /// old entry to copy its _Method.
            /// </summary>
            public TypeHubPrecompiled_ActionLayer_MatchKeyFrame()
            {
                if(LuaHub.LuaHubC.Ready)
                {
                }
                // Index entries serve reads and NewIndex entries serve assignments. Each
                // replacement keeps the reflected _Method and adds the matching getter or setter
                // delegate.
                this._InstanceFieldsIndex["Time"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsIndex["Time"]._Method, _Precompiled = ___gf_Time };
                this._InstanceFieldsNewIndex["Time"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsNewIndex["Time"]._Method, _Precompiled = ___sf_Time };
                this._InstanceFieldsIndex["MatchEvent"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsIndex["MatchEvent"]._Method, _Precompiled = ___gf_MatchEvent };
                this._InstanceFieldsNewIndex["MatchEvent"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsNewIndex["MatchEvent"]._Method, _Precompiled = ___sf_MatchEvent };
                this._InstanceFieldsIndex["MatchInfo"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsIndex["MatchInfo"]._Method, _Precompiled = ___gf_MatchInfo };
                this._InstanceFieldsNewIndex["MatchInfo"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsNewIndex["MatchInfo"]._Method, _Precompiled = ___sf_MatchInfo };
                this._InstanceFieldsIndex["MatchStatsJson"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsIndex["MatchStatsJson"]._Method, _Precompiled = ___gf_MatchStatsJson };
                this._InstanceFieldsNewIndex["MatchStatsJson"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsNewIndex["MatchStatsJson"]._Method, _Precompiled = ___sf_MatchStatsJson };
            }

            /// <summary>
            /// On the static side only the constructor gets a precompiled callback; no static
            /// fields are registered for MatchKeyFrame.
            /// </summary>
            public override void RegPrecompiledStatic()
            {
                this._Ctor._Precompiled = ___fm_ctor;
            }

            /// <summary>
            /// Backs a Lua call of the constructor: it builds a MatchKeyFrame with the
            /// parameterless constructor, ignores any arguments on the stack, and pushes the result
            /// through LuaHubClient.PushLua. It returns 1 for the pushed value, or 0 after logging
            /// if anything throws.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___mm_ctor(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchKeyFrame gen_ret = new ActionLayer.MatchKeyFrame();
                    Valvalor.LuaLib.LuaHubClient.PushLua(l, gen_ret);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Getter for Time. If slot 1 is not a table, GetLuaChecked supplies
            /// default(ActionLayer.MatchKeyFrame) and that value's Time is pushed. On an exception
            /// the error is logged and no value is pushed.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_Time(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    var val = const_obj.Time;
                    Valvalor.LuaLib.LuaHub.PushLua(l, val);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Setter for Time: slot 2 is read as a float and assigned, then the whole frame is
            /// stored back into slot 1, so a later read of that slot returns the new Time.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_Time(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    float val;
                    Valvalor.LuaLib.LuaHub.GetLua(l, 2, out val);
                    const_obj.Time = val;
                    SetDataRaw(l, 1, const_obj);
                    return 0;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Getter for MatchEvent; the explicit type argument routes the push through
            /// LuaHub.PushLua&lt;ActionLayer.MatchEventType&gt;.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_MatchEvent(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    var val = const_obj.MatchEvent;
                    Valvalor.LuaLib.LuaHub.PushLua<ActionLayer.MatchEventType>(l, val);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Setter for MatchEvent: slot 2 is read with the generic
            /// LuaHub.GetLua&lt;ActionLayer.MatchEventType&gt; before the frame is written back to
            /// slot 1.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_MatchEvent(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    ActionLayer.MatchEventType val;
                    Valvalor.LuaLib.LuaHub.GetLua<ActionLayer.MatchEventType>(l, 2, out val);
                    const_obj.MatchEvent = val;
                    SetDataRaw(l, 1, const_obj);
                    return 0;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// The nested MatchInfo is pushed through LuaHubClient.PushLua, the same route the
            /// constructor callback uses. When slot 1 is not a table, the MatchInfo of the default
            /// frame is pushed.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_MatchInfo(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    var val = const_obj.MatchInfo;
                    Valvalor.LuaLib.LuaHubClient.PushLua(l, val);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Reads slot 2 through LuaHubClient.GetLua into a MatchInfo, replaces the whole nested
            /// value, then writes the frame back to slot 1.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_MatchInfo(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    ActionLayer.MatchInfo val;
                    Valvalor.LuaLib.LuaHubClient.GetLua(l, 2, out val);
                    const_obj.MatchInfo = val;
                    SetDataRaw(l, 1, const_obj);
                    return 0;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Getter for MatchStatsJson: the string is pushed as it is stored, without parsing.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_MatchStatsJson(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    var val = const_obj.MatchStatsJson;
                    Valvalor.LuaLib.LuaHub.PushLua(l, val);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Setter for MatchStatsJson: slot 2 is read as a string and stored unchanged; the text
            /// is not parsed or checked here.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_MatchStatsJson(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    string val;
                    Valvalor.LuaLib.LuaHub.GetLua(l, 2, out val);
                    const_obj.MatchStatsJson = val;
                    SetDataRaw(l, 1, const_obj);
                    return 0;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Casts to MatchKeyFrame, which throws for any other type, and always returns
            /// IntPtr.Zero whatever the typed overload returns.
            /// </summary>
            public override System.IntPtr PushLua(System.IntPtr l, object val)
            {
                PushLua(l, (ActionLayer.MatchKeyFrame)val);
                return System.IntPtr.Zero;
            }

            public override void SetData(System.IntPtr l, int index, object val)
            {
                SetDataRaw(l, index, (ActionLayer.MatchKeyFrame)val);
            }

            public override object GetLuaObject(System.IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }

            /// <summary>
            /// Gate used by every getter and setter on slot 1: only a table reaches the translator,
            /// and any other slot content gives default(ActionLayer.MatchKeyFrame).
            /// </summary>
            public static ActionLayer.MatchKeyFrame GetLuaChecked(System.IntPtr l, int index)
            {
                if (LuaCoreLib.istable(l, index))
                {
                    return GetLuaRaw(l, index);
                }
                else
                {
                    return default(ActionLayer.MatchKeyFrame);
                }
            }

            /// <summary>
            /// Calls the base object overload, not this class's object override, so the two PushLua
            /// overrides cannot recurse into each other.
            /// </summary>
            public override System.IntPtr PushLua(System.IntPtr l, ActionLayer.MatchKeyFrame val)
            {
                return base.PushLua(l, (object)val);
            }

            public override void SetData(System.IntPtr l, int index, ActionLayer.MatchKeyFrame val)
            {
                SetDataRaw(l, index, val);
            }

            public override ActionLayer.MatchKeyFrame GetLua(System.IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }

            public static void SetDataRaw(System.IntPtr l, int index, ActionLayer.MatchKeyFrame val)
            {
                Valvalor.LuaLib.LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
            }

            /// <summary>
            /// Falls back to default(ActionLayer.MatchKeyFrame) when the translator returns null or
            /// a value of another type, so readers never see a cast exception from here.
            /// </summary>
            public static ActionLayer.MatchKeyFrame GetLuaRaw(System.IntPtr l, int index)
            {
                var target = Valvalor.LuaLib.LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
                return target is ActionLayer.MatchKeyFrame ? (ActionLayer.MatchKeyFrame)target : default(ActionLayer.MatchKeyFrame);
            }
        }
    }
}
