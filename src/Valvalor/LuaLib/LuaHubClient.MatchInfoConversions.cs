/*
 * Adds the Lua-facing conversions and a few native callbacks for ActionLayer.MatchInfo to its type
 * hub. Each callback is a static method marked MonoPInvokeCallback and wrapped once in a static
 * readonly CFunction field. A callback reads its arguments from stack slots, calls into MatchInfo,
 * pushes any result and returns how many values it pushed. Every read or write of the value itself
 * goes through LuaTransCommon.Instance: GetLuaRaw and SetDataRaw wrap it, and the typed and object
 * overloads of PushLua, SetData and GetLua funnel into those two. A setter fetches the value from
 * slot 1, changes one member and writes the whole value back.
 */
using System;
using UnityEngine;
using AOT;

namespace Valvalor.LuaLib
{
    public static partial class LuaHubClient
    {
        public partial class TypeHubPrecompiled_ActionLayer_MatchInfo : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.MatchInfo>
        {
            /// <summary>
            /// Each field builds its CFunction delegate once, so the same delegate instance is
            /// reused for the life of the type instead of being created on every registration.
            /// </summary>
            private static readonly LuaCoreLib.CFunction ___fm_ctor = new LuaCoreLib.CFunction(___mm_ctor);
            private static readonly LuaCoreLib.CFunction ___gf_ToAthleteId = new LuaCoreLib.CFunction(___gm_ToAthleteId);
            private static readonly LuaCoreLib.CFunction ___sf_ToAthleteId = new LuaCoreLib.CFunction(___sm_ToAthleteId);
            private static readonly LuaCoreLib.CFunction ___gf_BallPosition = new LuaCoreLib.CFunction(___gm_BallPosition);
            private static readonly LuaCoreLib.CFunction ___sf_BallPosition = new LuaCoreLib.CFunction(___sm_BallPosition);
            private static readonly LuaCoreLib.CFunction ___gf_PlayerScore = new LuaCoreLib.CFunction(___gm_PlayerScore);
            private static readonly LuaCoreLib.CFunction ___sf_PlayerScore = new LuaCoreLib.CFunction(___sm_PlayerScore);
            private static readonly LuaCoreLib.CFunction ___gf_OpponentScore = new LuaCoreLib.CFunction(___gm_OpponentScore);
            private static readonly LuaCoreLib.CFunction ___sf_OpponentScore = new LuaCoreLib.CFunction(___sm_OpponentScore);
            private static readonly LuaCoreLib.CFunction ___gf_PlayerShootOutScore = new LuaCoreLib.CFunction(___gm_PlayerShootOutScore);
            private static readonly LuaCoreLib.CFunction ___sf_PlayerShootOutScore = new LuaCoreLib.CFunction(___sm_PlayerShootOutScore);
            private static readonly LuaCoreLib.CFunction ___gf_OpponentShootOutScore = new LuaCoreLib.CFunction(___gm_OpponentShootOutScore);
            private static readonly LuaCoreLib.CFunction ___sf_OpponentShootOutScore = new LuaCoreLib.CFunction(___sm_OpponentShootOutScore);
            private static readonly LuaCoreLib.CFunction ___gf_IsPlayerOnNorth = new LuaCoreLib.CFunction(___gm_IsPlayerOnNorth);
            private static readonly LuaCoreLib.CFunction ___sf_IsPlayerOnNorth = new LuaCoreLib.CFunction(___sm_IsPlayerOnNorth);
            private static readonly LuaCoreLib.CFunction ___gf_IsGoal = new LuaCoreLib.CFunction(___gm_IsGoal);
            private static readonly LuaCoreLib.CFunction ___sf_IsGoal = new LuaCoreLib.CFunction(___sm_IsGoal);
            private static readonly LuaCoreLib.CFunction ___gf_GoalAthleteId = new LuaCoreLib.CFunction(___gm_GoalAthleteId);
            private static readonly LuaCoreLib.CFunction ___sf_GoalAthleteId = new LuaCoreLib.CFunction(___sm_GoalAthleteId);
            private static readonly LuaCoreLib.CFunction ___gf_FoulAthlete = new LuaCoreLib.CFunction(___gm_FoulAthlete);
            private static readonly LuaCoreLib.CFunction ___sf_FoulAthlete = new LuaCoreLib.CFunction(___sm_FoulAthlete);
            private static readonly LuaCoreLib.CFunction ___gf_DisplayTimeOffset = new LuaCoreLib.CFunction(___gm_DisplayTimeOffset);
            private static readonly LuaCoreLib.CFunction ___sf_DisplayTimeOffset = new LuaCoreLib.CFunction(___sm_DisplayTimeOffset);
            private static readonly LuaCoreLib.CFunction ___gf_StoppageTime = new LuaCoreLib.CFunction(___gm_StoppageTime);
            private static readonly LuaCoreLib.CFunction ___sf_StoppageTime = new LuaCoreLib.CFunction(___sm_StoppageTime);
            private static readonly LuaCoreLib.CFunction ___gf_IsDeployed = new LuaCoreLib.CFunction(___gm_IsDeployed);
            private static readonly LuaCoreLib.CFunction ___sf_IsDeployed = new LuaCoreLib.CFunction(___sm_IsDeployed);
            private static readonly LuaCoreLib.CFunction ___gf_BreakReason = new LuaCoreLib.CFunction(___gm_BreakReason);
            private static readonly LuaCoreLib.CFunction ___sf_BreakReason = new LuaCoreLib.CFunction(___sm_BreakReason);
            private static readonly LuaCoreLib.CFunction ___gf_Stage = new LuaCoreLib.CFunction(___gm_Stage);
            private static readonly LuaCoreLib.CFunction ___sf_Stage = new LuaCoreLib.CFunction(___sm_Stage);
            private static readonly LuaCoreLib.CFunction ___gf_PenaltyShootOutRound = new LuaCoreLib.CFunction(___gm_PenaltyShootOutRound);
            private static readonly LuaCoreLib.CFunction ___sf_PenaltyShootOutRound = new LuaCoreLib.CFunction(___sm_PenaltyShootOutRound);
            private static readonly LuaCoreLib.CFunction ___gf_PenaltyShootOutScore = new LuaCoreLib.CFunction(___gm_PenaltyShootOutScore);
            private static readonly LuaCoreLib.CFunction ___sf_PenaltyShootOutScore = new LuaCoreLib.CFunction(___sm_PenaltyShootOutScore);
            private static readonly LuaCoreLib.CFunction ___sfm_CreateAthleteArray = new LuaCoreLib.CFunction(___smm_CreateAthleteArray);
            private static readonly LuaCoreLib.CFunction ___sfm_CreatePenaltyShootOutScoreArray = new LuaCoreLib.CFunction(___smm_CreatePenaltyShootOutScoreArray);

            /// <summary>
            /// Setter for PenaltyShootOutScore: slot 1 holds the MatchInfo and slot 2 the new
            /// array. SetDataRaw then stores the changed value back into slot 1, so that slot
            /// carries the new member. If slot 1 is not a table, the default MatchInfo with the new
            /// array is what gets written. The callback returns 0 because nothing is pushed. On any
            /// exception it logs and also returns 0, so no managed exception reaches native code.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_PenaltyShootOutScore(System.IntPtr l)
            {
                try
                {
                    var const_obj = GetLuaChecked(l, 1);
                    ActionLayer.PenaltyShootOutScore[] gen_argue_var;
                    Valvalor.LuaLib.LuaHub.GetLua<ActionLayer.PenaltyShootOutScore[]>(l, 2, out gen_argue_var);
                    const_obj.PenaltyShootOutScore = gen_argue_var;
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
            /// Static call that reads nothing from the stack. It pushes the int[] returned by
            /// MatchInfo.CreateAthleteArray and reports one result, or logs and reports none if the
            /// call throws.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___smm_CreateAthleteArray(System.IntPtr l)
            {
                try
                {
                    var gen_ret = ActionLayer.MatchInfo.CreateAthleteArray();
                    Valvalor.LuaLib.LuaHub.PushLua<int[]>(l, gen_ret);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Same shape as the athlete-array callback, but it pushes a PenaltyShootOutScore[]
            /// through the generic LuaHub.PushLua&lt;T&gt;.
            /// </summary>
            [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___smm_CreatePenaltyShootOutScoreArray(System.IntPtr l)
            {
                try
                {
                    var gen_ret = ActionLayer.MatchInfo.CreatePenaltyShootOutScoreArray();
                    Valvalor.LuaLib.LuaHub.PushLua<ActionLayer.PenaltyShootOutScore[]>(l, gen_ret);
                    return 1;
                }
                catch(System.Exception gen_e)
                {
                    Valvalor.LuaLib.LuaHub.LogError(l, gen_e);
                    return 0;
                }
            }

            /// <summary>
            /// Untyped entry point: the cast throws if val is not a MatchInfo, and nothing here
            /// catches that. The typed overload's return value is discarded, and IntPtr.Zero is
            /// returned in its place.
            /// </summary>
            public override System.IntPtr PushLua(System.IntPtr l, object val)
            {
                PushLua(l, (ActionLayer.MatchInfo)val);
                return System.IntPtr.Zero;
            }

            /// <summary>
            /// Casts and writes straight through SetDataRaw; a val of another type makes the cast
            /// throw.
            /// </summary>
            public override void SetData(System.IntPtr l, int index, object val)
            {
                SetDataRaw(l, index, (ActionLayer.MatchInfo)val);
            }

            /// <summary>
            /// Returns the result of the raw read as object. A slot whose translated value is not a
            /// MatchInfo gives default(ActionLayer.MatchInfo).
            /// </summary>
            public override object GetLuaObject(System.IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }

            /// <summary>
            /// Guards the raw read with istable: a slot holding anything other than a table (nil, a
            /// number, a string) gives default(ActionLayer.MatchInfo) without asking the
            /// translator. The callbacks use this for slot 1, so a call on a non-table works on the
            /// default value.
            /// </summary>
            public static ActionLayer.MatchInfo GetLuaChecked(System.IntPtr l, int index)
            {
                if (LuaCoreLib.istable(l, index))
                {
                    return GetLuaRaw(l, index);
                }
                else
                {
                    return default(ActionLayer.MatchInfo);
                }
            }

            /// <summary>
            /// Boxes val and calls base.PushLua, not this class's object override, so the two
            /// PushLua overrides never call each other in a loop.
            /// </summary>
            public override System.IntPtr PushLua(System.IntPtr l, ActionLayer.MatchInfo val)
            {
                return base.PushLua(l, (object)val);
            }

            public override void SetData(System.IntPtr l, int index, ActionLayer.MatchInfo val)
            {
                SetDataRaw(l, index, val);
            }

            public override ActionLayer.MatchInfo GetLua(System.IntPtr l, int index)
            {
                return GetLuaRaw(l, index);
            }

            /// <summary>
            /// Every write of a MatchInfo into a slot, from setters and from both SetData
            /// overloads, ends in the shared LuaTransCommon translator here.
            /// </summary>
            public static void SetDataRaw(System.IntPtr l, int index, ActionLayer.MatchInfo val)
            {
                Valvalor.LuaLib.LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
            }

            /// <summary>
            /// The type test turns anything else the translator returns, null included, into
            /// default(ActionLayer.MatchInfo) instead of an InvalidCastException.
            /// </summary>
            public static ActionLayer.MatchInfo GetLuaRaw(System.IntPtr l, int index)
            {
                var target = Valvalor.LuaLib.LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
                return target is ActionLayer.MatchInfo ? (ActionLayer.MatchInfo)target : default(ActionLayer.MatchInfo);
            }
        }
    }
}
