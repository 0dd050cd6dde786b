/*
 * Exposes ActionLayer.TeamFrame to Lua, with a precompiled constructor callback and getter and
 * setter callbacks for its Time and IsManualOperateEnded fields. The hub's constructor puts the
 * field callbacks into the index and newindex tables, and RegPrecompiledStatic attaches the
 * constructor callback. Each getter reads the frame from slot 1 and pushes one field. Each setter
 * reads slot 2, assigns the field and writes the frame back to slot 1 through SetDataRaw. All
 * value reads and writes go through LuaTransCommon.Instance.
 */
using System;
using UnityEngine;
using AOT;

namespace Valvalor.LuaLib
{
    public static partial class LuaHubClient
    {
        public class TypeHubPrecompiled_ActionLayer_TeamFrame : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.TeamFrame>
        {
            private static readonly LuaCoreLib.CFunction ___fm_ctor = new LuaCoreLib.CFunction(___mm_ctor);
            private static readonly LuaCoreLib.CFunction ___gf_Time = new LuaCoreLib.CFunction(___gm_Time);
            private static readonly LuaCoreLib.CFunction ___sf_Time = new LuaCoreLib.CFunction(___sm_Time);
            private static readonly LuaCoreLib.CFunction ___gf_IsManualOperateEnded = new LuaCoreLib.CFunction(___gm_IsManualOperateEnded);
            private static readonly LuaCoreLib.CFunction ___sf_IsManualOperateEnded = new LuaCoreLib.CFunction(___sm_IsManualOperateEnded);

            /// <summary>
            /// Relies on the base constructor having created the Time and IsManualOperateEnded
            /// entries in both tables, since each line copies the old entry's _Method before
            /// replacing it.
            /// </summary>
            public TypeHubPrecompiled_ActionLayer_TeamFrame()
            {
                if(LuaHub.LuaHubC.Ready)
                {
                }
                // The Index entry handles reads and the NewIndex entry handles assignments; each
                // pair gets the getter or setter delegate for the same field.
                this._InstanceFieldsIndex["Time"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsIndex["Time"]._Method, _Precompiled = ___gf_Time };
                this._InstanceFieldsNewIndex["Time"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsNewIndex["Time"]._Method, _Precompiled = ___sf_Time };
                this._InstanceFieldsIndex["IsManualOperateEnded"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsIndex["IsManualOperateEnded"]._Method, _Precompiled = ___gf_IsManualOperateEnded };
                this._InstanceFieldsNewIndex["IsManualOperateEnded"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceFieldsNewIndex["IsManualOperateEnded"]._Method, _Precompiled = ___sf_IsManualOperateEnded };
            }

            /// <summary>
            /// Only the constructor is registered on the static side; TeamFrame exposes no static
            /// fields here.
            /// </summary>
            public override void RegPrecompiledStatic()
            {
                this._Ctor._Precompiled = ___fm_ctor;
            }

            /// <summary>
            /// Builds a TeamFrame with its parameterless constructor, ignoring any stack arguments,
            /// and pushes it. It returns 1 on success, or 0 after logging an exception.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___mm_ctor(System.IntPtr l)
            {
                try
                {
                    ActionLayer.TeamFrame gen_ret = new ActionLayer.TeamFrame();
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
            /// Getter for Time. A non-table in slot 1 makes GetLuaChecked return
            /// default(ActionLayer.TeamFrame), and that value's Time is pushed.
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
            /// Setter for Time: slot 2 is read as a float, assigned, and the frame is stored back
            /// into slot 1 so later reads of that slot see the change. An exception is logged and 0
            /// is returned.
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
            /// Getter for IsManualOperateEnded, pushed as a bool through LuaHub.PushLua.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_IsManualOperateEnded(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    var val = const_obj.IsManualOperateEnded;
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
            /// Setter for IsManualOperateEnded: slot 2 is read as a bool, then the whole frame is
            /// written back to slot 1.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_IsManualOperateEnded(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    bool val;
                    Valvalor.LuaLib.LuaHub.GetLua(l, 2, out val);
                    const_obj.IsManualOperateEnded = val;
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
            /// The cast throws for any val that is not a TeamFrame. The typed overload's result is
            /// dropped, and IntPtr.Zero is returned.
            /// </summary>
            public override System.IntPtr PushLua(System.IntPtr l, object val)
            {
                PushLua(l, (ActionLayer.TeamFrame)val);
                return System.IntPtr.Zero;
            }

            public override void SetData(System.IntPtr l, int index, object val)
            {
                SetDataRaw(l, index, (ActionLayer.TeamFrame)val);
            }

            public override object GetLuaObject(System.IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }

            /// <summary>
            /// Slot 1 is read only if it is a table; nil, numbers and strings give
            /// default(ActionLayer.TeamFrame), so a setter on such a slot writes a default frame
            /// carrying just the one new field.
            /// </summary>
            public static ActionLayer.TeamFrame GetLuaChecked(System.IntPtr l, int index)
            {
                if (LuaCoreLib.istable(l, index))
                {
                    return GetLuaRaw(l, index);
                }
                else
                {
                    return default(ActionLayer.TeamFrame);
                }
            }

            /// <summary>
            /// Forwards to base.PushLua with the value boxed, not to the object override here,
            /// which avoids a loop between the two PushLua methods.
            /// </summary>
            public override System.IntPtr PushLua(System.IntPtr l, ActionLayer.TeamFrame val)
            {
                return base.PushLua(l, (object)val);
            }

            public override void SetData(System.IntPtr l, int index, ActionLayer.TeamFrame val)
            {
                SetDataRaw(l, index, val);
            }

            public override ActionLayer.TeamFrame GetLua(System.IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }

            public static void SetDataRaw(System.IntPtr l, int index, ActionLayer.TeamFrame val)
            {
                Valvalor.LuaLib.LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
            }

            /// <summary>
            /// A translator result that is null or of another type becomes
            /// default(ActionLayer.TeamFrame) instead of raising a cast exception.
            /// </summary>
            public static ActionLayer.TeamFrame GetLuaRaw(System.IntPtr l, int index)
            {
                var target = Valvalor.LuaLib.LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
                return target is ActionLayer.TeamFrame ? (ActionLayer.TeamFrame)target : default(ActionLayer.TeamFrame);
            }
        }
    }
}
