/*
 * Makes the ActionLayer.ShootResult enum usable from Lua. Its members Goal, Catched, Bounced and
 * Miss are registered as static fields backed by native callbacks, and each callback pushes its
 * member through LuaHubClient.PushLua. RegPrecompiledStatic swaps each static index entry for one
 * carrying its callback. ConvertFromNum and ConvertToNum define how a value crosses between a Lua
 * number and the enum.
 */
using System;
using UnityEngine;
using AOT;

namespace Valvalor.LuaLib
{
    public static partial class LuaHubClient
    {
        public class TypeHubPrecompiled_ActionLayer_ShootResult : LuaTypeHub.TypeHubEnumPrecompiled<ActionLayer.ShootResult>
        {
            private static readonly LuaCoreLib.CFunction ___sgf_Goal = new LuaCoreLib.CFunction(___sgm_Goal);
            private static readonly LuaCoreLib.CFunction ___sgf_Catched = new LuaCoreLib.CFunction(___sgm_Catched);
            private static readonly LuaCoreLib.CFunction ___sgf_Bounced = new LuaCoreLib.CFunction(___sgm_Bounced);
            private static readonly LuaCoreLib.CFunction ___sgf_Miss = new LuaCoreLib.CFunction(___sgm_Miss);

            public TypeHubPrecompiled_ActionLayer_ShootResult()
                : base()
            {
            }

            /// <summary>
            /// Each entry is read before being replaced, so all four keys must already exist in
            /// _StaticFieldsIndex when this runs; only _Method is carried over.
            /// </summary>
            public override void RegPrecompiledStatic()
            {
                this._StaticFieldsIndex["Goal"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._StaticFieldsIndex["Goal"]._Method, _Precompiled = ___sgf_Goal };
                this._StaticFieldsIndex["Catched"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._StaticFieldsIndex["Catched"]._Method, _Precompiled = ___sgf_Catched };
                this._StaticFieldsIndex["Bounced"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._StaticFieldsIndex["Bounced"]._Method, _Precompiled = ___sgf_Bounced };
                this._StaticFieldsIndex["Miss"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._StaticFieldsIndex["Miss"]._Method, _Precompiled = ___sgf_Miss };
            }

            /// <summary>
            /// Pushes ShootResult.Goal and reports one result. The other three callbacks differ
            /// only in the member they push, and each logs and pushes nothing if an exception
            /// occurs.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sgm_Goal(System.IntPtr l)
            {
                try
                {
                    var gen_ret = ActionLayer.ShootResult.Goal;
                    Valvalor.LuaLib.LuaHubClient.PushLua(l, gen_ret);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sgm_Catched(System.IntPtr l)
            {
                try
                {
                    var gen_ret = ActionLayer.ShootResult.Catched;
                    Valvalor.LuaLib.LuaHubClient.PushLua(l, gen_ret);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sgm_Bounced(System.IntPtr l)
            {
                try
                {
                    var gen_ret = ActionLayer.ShootResult.Bounced;
                    Valvalor.LuaLib.LuaHubClient.PushLua(l, gen_ret);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sgm_Miss(System.IntPtr l)
            {
                try
                {
                    var gen_ret = ActionLayer.ShootResult.Miss;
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
            /// Converts a Lua number with an explicit cast, which drops any fractional part: 1.9
            /// becomes the member with value 1. No check is made that the number names a defined
            /// member, so 42 yields (ShootResult)42.
            /// </summary>
            public override ActionLayer.ShootResult ConvertFromNum(double val)
            {
                return (ActionLayer.ShootResult)val;
            }

            /// <summary>
            /// Goes through int before widening to double, so a member with value 3 becomes 3.0,
            /// and ConvertFromNum(3.0) gives that member back.
            /// </summary>
            public override double ConvertToNum(ActionLayer.ShootResult val)
            {
                return (int)val;
            }
        }
    }
}
