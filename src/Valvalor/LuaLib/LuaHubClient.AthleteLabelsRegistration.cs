/*
 * Swaps the AddLabel and RemoveLabel instance-method entries of the AthleteLabels type hub for
 * entries that keep the reflected method and add a precompiled native callback.
 */
using System;
using UnityEngine;

namespace Valvalor.LuaLib
{
    public static partial class LuaHubClient
    {
        public partial class TypeHubPrecompiled_AthleteLabels : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
        {
            public TypeHubPrecompiled_AthleteLabels()
                : this(typeof(global::AthleteLabels))
            {
            }

            public TypeHubPrecompiled_AthleteLabels(System.Type type)
                : base(type)
            {
                // The existing entry is read first to keep its _Method, so the base constructor
                // must already have created both keys.
                this._InstanceMethods["AddLabel"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceMethods["AddLabel"]._Method, _Precompiled = ___fm_AddLabel };
                this._InstanceMethods["RemoveLabel"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = this._InstanceMethods["RemoveLabel"]._Method, _Precompiled = ___fm_RemoveLabel };
            }
        }
    }
}
