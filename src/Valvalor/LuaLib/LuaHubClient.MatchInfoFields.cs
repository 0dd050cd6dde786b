/*
 * Exposes ActionLayer.MatchInfo to Lua through the LuaHub bridge, with a parameterless constructor
 * plus read and write callbacks for its members. Each callback is a static function that takes the
 * Lua state pointer l and works on values at numbered stack slots. The nested hub class's
 * constructor replaces each member's read and write lookup entries with wrappers that keep the
 * existing _Method and add a precompiled callback, and RegPrecompiledStatic adds precompiled
 * callbacks for the constructor and two static array factories. Read callbacks take the MatchInfo
 * at slot 1 and push one value; write callbacks also read slot 2, assign the value, then store the
 * changed MatchInfo back with SetDataRaw. Every callback catches exceptions, logs them with
 * LuaHub.LogError and returns 0.
 */
using System;
using UnityEngine;
using ActionLayer;

namespace Valvalor.LuaLib
{

    public static partial class LuaHubClient
    {
        public partial class TypeHubPrecompiled_ActionLayer_MatchInfo : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.MatchInfo>
        {
            /// <summary>
            /// Each line below reads the current entry's _Method before replacing the entry. So
            /// every member name used here must already have an entry in both _InstanceFieldsIndex
            /// and _InstanceFieldsNewIndex when this body runs, which is after base() has finished.
            /// The replacement keeps that _Method and adds a _Precompiled callback beside it.
            /// </summary>
            public TypeHubPrecompiled_ActionLayer_MatchInfo() : base()
            {
                if (LuaHub.LuaHubC.Ready)
                {
                }
                // Members are registered in pairs. The _InstanceFieldsIndex entry serves reads and
                // gets a ___gf_ callback; the _InstanceFieldsNewIndex entry serves writes and gets
                // the matching ___sf_ callback. Both tables must use the same key spelling for a
                // member to get both paths.
                _InstanceFieldsIndex["ToAthleteId"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["ToAthleteId"]._Method, _Precompiled = ___gf_ToAthleteId };
                _InstanceFieldsNewIndex["ToAthleteId"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["ToAthleteId"]._Method, _Precompiled = ___sf_ToAthleteId };
                // BallPosition holds a UnityEngine.Vector2, the only Unity type among these
                // members; its wrapper entries are built exactly like the others.
                _InstanceFieldsIndex["BallPosition"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["BallPosition"]._Method, _Precompiled = ___gf_BallPosition };
                _InstanceFieldsNewIndex["BallPosition"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["BallPosition"]._Method, _Precompiled = ___sf_BallPosition };
                // PlayerScore and OpponentScore are separate int members; the table entries keep
                // no link between them, so each is read and written on its own.
                _InstanceFieldsIndex["PlayerScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["PlayerScore"]._Method, _Precompiled = ___gf_PlayerScore };
                _InstanceFieldsNewIndex["PlayerScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["PlayerScore"]._Method, _Precompiled = ___sf_PlayerScore };
                _InstanceFieldsIndex["OpponentScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["OpponentScore"]._Method, _Precompiled = ___gf_OpponentScore };
                _InstanceFieldsNewIndex["OpponentScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["OpponentScore"]._Method, _Precompiled = ___sf_OpponentScore };
                // These two shoot-out score ints are separate members from PenaltyShootOutScore,
                // the array registered last, and each has its own pair of wrapper entries.
                _InstanceFieldsIndex["PlayerShootOutScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["PlayerShootOutScore"]._Method, _Precompiled = ___gf_PlayerShootOutScore };
                _InstanceFieldsNewIndex["PlayerShootOutScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["PlayerShootOutScore"]._Method, _Precompiled = ___sf_PlayerShootOutScore };
                _InstanceFieldsIndex["OpponentShootOutScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["OpponentShootOutScore"]._Method, _Precompiled = ___gf_OpponentShootOutScore };
                _InstanceFieldsNewIndex["OpponentShootOutScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["OpponentShootOutScore"]._Method, _Precompiled = ___sf_OpponentShootOutScore };
                // The boolean members IsPlayerOnNorth, IsGoal and IsDeployed follow the same
                // Index/NewIndex pairing as the numeric ones.
                _InstanceFieldsIndex["IsPlayerOnNorth"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["IsPlayerOnNorth"]._Method, _Precompiled = ___gf_IsPlayerOnNorth };
                _InstanceFieldsNewIndex["IsPlayerOnNorth"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["IsPlayerOnNorth"]._Method, _Precompiled = ___sf_IsPlayerOnNorth };
                _InstanceFieldsIndex["IsGoal"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["IsGoal"]._Method, _Precompiled = ___gf_IsGoal };
                _InstanceFieldsNewIndex["IsGoal"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["IsGoal"]._Method, _Precompiled = ___sf_IsGoal };
                _InstanceFieldsIndex["GoalAthleteId"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["GoalAthleteId"]._Method, _Precompiled = ___gf_GoalAthleteId };
                _InstanceFieldsNewIndex["GoalAthleteId"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["GoalAthleteId"]._Method, _Precompiled = ___sf_GoalAthleteId };
                _InstanceFieldsIndex["FoulAthlete"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["FoulAthlete"]._Method, _Precompiled = ___gf_FoulAthlete };
                _InstanceFieldsNewIndex["FoulAthlete"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["FoulAthlete"]._Method, _Precompiled = ___sf_FoulAthlete };
                // DisplayTimeOffset and StoppageTime are the two float members; their entries
                // differ from the int ones only in the callbacks attached.
                _InstanceFieldsIndex["DisplayTimeOffset"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["DisplayTimeOffset"]._Method, _Precompiled = ___gf_DisplayTimeOffset };
                _InstanceFieldsNewIndex["DisplayTimeOffset"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["DisplayTimeOffset"]._Method, _Precompiled = ___sf_DisplayTimeOffset };
                _InstanceFieldsIndex["StoppageTime"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["StoppageTime"]._Method, _Precompiled = ___gf_StoppageTime };
                _InstanceFieldsNewIndex["StoppageTime"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["StoppageTime"]._Method, _Precompiled = ___sf_StoppageTime };
                _InstanceFieldsIndex["IsDeployed"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["IsDeployed"]._Method, _Precompiled = ___gf_IsDeployed };
                _InstanceFieldsNewIndex["IsDeployed"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["IsDeployed"]._Method, _Precompiled = ___sf_IsDeployed };
                // BreakReason and Stage hold ActionLayer enum types, MatchBreakReason and
                // MatchStage, which their callbacks pass through LuaHub with the enum type written
                // out.
                _InstanceFieldsIndex["BreakReason"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["BreakReason"]._Method, _Precompiled = ___gf_BreakReason };
                _InstanceFieldsNewIndex["BreakReason"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["BreakReason"]._Method, _Precompiled = ___sf_BreakReason };
                _InstanceFieldsIndex["Stage"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["Stage"]._Method, _Precompiled = ___gf_Stage };
                _InstanceFieldsNewIndex["Stage"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["Stage"]._Method, _Precompiled = ___sf_Stage };
                _InstanceFieldsIndex["PenaltyShootOutRound"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["PenaltyShootOutRound"]._Method, _Precompiled = ___gf_PenaltyShootOutRound };
                _InstanceFieldsNewIndex["PenaltyShootOutRound"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["PenaltyShootOutRound"]._Method, _Precompiled = ___sf_PenaltyShootOutRound };
                // A member given an Index line but no NewIndex line keeps its old write entry
                // without a _Precompiled callback. So adding a member to this surface means adding
                // both lines under one name.
                _InstanceFieldsIndex["PenaltyShootOutScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["PenaltyShootOutScore"]._Method, _Precompiled = ___gf_PenaltyShootOutScore };
                _InstanceFieldsNewIndex["PenaltyShootOutScore"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["PenaltyShootOutScore"]._Method, _Precompiled = ___sf_PenaltyShootOutScore };
            }
            /// <summary>
            /// Static-side counterpart of the constructor: it attaches precompiled callbacks to
            /// _Ctor and to two _StaticMethods entries. Like the constructor, it reads each
            /// existing _Method, so _Ctor must be set and both names must already be present in
            /// _StaticMethods before this override is called.
            /// </summary>
            public override void RegPrecompiledStatic()
            {
                // _Ctor is changed in place by setting only _Precompiled. The static method
                // entries below are instead replaced by new wrapper objects built from their old
                // _Method.
                _Ctor._Precompiled = ___fm_ctor;
                // The factory names are lookup keys in _StaticMethods; each gets its own ___sfm_
                // callback and keeps the _Method already registered under that key.
                _StaticMethods["CreateAthleteArray"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["CreateAthleteArray"]._Method, _Precompiled = ___sfm_CreateAthleteArray };
                _StaticMethods["CreatePenaltyShootOutScoreArray"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["CreatePenaltyShootOutScoreArray"]._Method, _Precompiled = ___sfm_CreatePenaltyShootOutScoreArray };
            }
            #region Methods
            #region ctor
            /// <summary>
            /// MonoPInvokeCallback with LuaCoreLib.CFunction marks the method so an ahead-of-time
            /// compiled build can hand it to native Lua as a C function pointer. Every callback
            /// below carries the same attribute and the same int(IntPtr) shape.
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___mm_ctor(System.IntPtr l)
            {
                // The int result follows the Lua C-function convention: it is the count of values
                // left on the stack for the caller. Here that is 1 for the new object, or 0 after
                // an error.
                try
                {
                    // No stack arguments are read, so anything passed to the constructor from Lua
                    // is ignored and the object always comes from MatchInfo's parameterless
                    // constructor.
                    LuaHubClient.PushLua(l, new ActionLayer.MatchInfo());
                    return 1;
                }
                catch (System.Exception e)
                {
                    // The exception is logged against this Lua state and not rethrown, so it never
                    // leaves the managed callback into native Lua code.
                    LuaHub.LogError(l, e);
                }
                // Reached only after the catch. With 0 results, a Lua caller that expects one
                // value gets nil, so a failed construction shows up as nil plus a log entry.
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// ToAthleteId
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_ToAthleteId(System.IntPtr l)
            {
                try
                {
                    // Slot 1 is the receiver. If it holds something other than a MatchInfo, either
                    // GetLuaChecked or the explicit cast throws, the catch logs it, and the getter
                    // returns no value.
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.ToAthleteId;
                    // The int[] is pushed with its type argument written out, as for the other
                    // array and enum members, while the scalar getters let PushLua infer it.
                    LuaHub.PushLua<int[]>(l, v);
                    // Exactly one value was pushed, so returning 1 hands it to the Lua caller.
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// ToAthleteId
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_ToAthleteId(System.IntPtr l)
            {
                try
                {
                    // The hub treats MatchInfo as a value type, so self is an unboxed copy.
                    // Changing it alone does not change the object Lua holds at slot 1.
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    int[] v;
                    // The new value is taken from slot 2 as int[]. If reading it throws, control
                    // jumps to the catch before the assignment and write-back, so the Lua-side
                    // MatchInfo keeps its previous ToAthleteId.
                    LuaHub.GetLua<int[]>(l, 2, out v);
                    self.ToAthleteId = v;
                    // Stores the modified copy back into the Lua object at slot 1. It must follow
                    // the assignment; without it, every write from Lua would vanish, because only
                    // the local copy would have changed.
                    SetDataRaw(l, 1, self);
                    // Setters push no values, so 0 is both the success and the failure result.
                    // From Lua the two cases look the same, and only the LogError output tells
                    // them apart.
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// BallPosition
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_BallPosition(System.IntPtr l)
            {
                try
                {
                    // Same receiver read as every getter here: slot 1 must hold a MatchInfo, or
                    // the call ends in the catch with no result.
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    // Vector2 is a struct, so v is a copy of BallPosition. Lua receives a
                    // snapshot: setting x to 5 on the returned value does not alter this MatchInfo
                    // until BallPosition itself is assigned through the write path.
                    var v = self.BallPosition;
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// BallPosition
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_BallPosition(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    UnityEngine.Vector2 v;
                    // Slot 2 is read as a Vector2; for example, a value with x 3 and y -1.5
                    // becomes BallPosition (3, -1.5) on the copy, which the next two steps commit.
                    LuaHub.GetLua(l, 2, out v);
                    self.BallPosition = v;
                    // The write-back is what makes the new position visible to Lua; an error
                    // before this point leaves the old position in place.
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// PlayerScore
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_PlayerScore(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.PlayerScore;
                    // The int is pushed as a single value; a getter that fails pushes nothing and
                    // returns 0 instead.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// PlayerScore
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_PlayerScore(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    int v;
                    LuaHub.GetLua(l, 2, out v);
                    // No range or consistency check is made: any int read from slot 2, including a
                    // negative one, is stored as PlayerScore.
                    self.PlayerScore = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// OpponentScore
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_OpponentScore(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.OpponentScore;
                    // OpponentScore is read on its own; nothing here ties it to PlayerScore, so
                    // scripts see exactly what was last stored.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// OpponentScore
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_OpponentScore(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    int v;
                    LuaHub.GetLua(l, 2, out v);
                    // Stored as given, with no check against PlayerScore or any lower bound.
                    self.OpponentScore = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// PlayerShootOutScore
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_PlayerShootOutScore(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.PlayerShootOutScore;
                    // PlayerShootOutScore is a plain int pushed as one value, separate from the
                    // PenaltyShootOutScore array returned by ___gm_PenaltyShootOutScore.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// PlayerShootOutScore
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_PlayerShootOutScore(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    int v;
                    LuaHub.GetLua(l, 2, out v);
                    // As with the other int setters, the value from slot 2 is stored unchanged;
                    // zero is stored like any other value.
                    self.PlayerShootOutScore = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// OpponentShootOutScore
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_OpponentShootOutScore(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.OpponentShootOutScore;
                    // Same read path as PlayerShootOutScore: slot 1 receiver, one int pushed, 1
                    // returned.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// OpponentShootOutScore
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_OpponentShootOutScore(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    int v;
                    LuaHub.GetLua(l, 2, out v);
                    self.OpponentShootOutScore = v;
                    // Without this write-back the new OpponentShootOutScore would stay on the
                    // local copy only.
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// IsPlayerOnNorth
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_IsPlayerOnNorth(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.IsPlayerOnNorth;
                    // The bool is pushed as one value; if reading slot 1 fails, nothing is pushed.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// IsPlayerOnNorth
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_IsPlayerOnNorth(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    bool v;
                    LuaHub.GetLua(l, 2, out v);
                    // This callback assigns only IsPlayerOnNorth; no other member of the copy is
                    // adjusted when the side changes.
                    self.IsPlayerOnNorth = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// IsGoal
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_IsGoal(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.IsGoal;
                    // IsGoal is read from the copy taken at the start of the call, so it reflects
                    // the Lua-held MatchInfo at that moment.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// IsGoal
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_IsGoal(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    bool v;
                    LuaHub.GetLua(l, 2, out v);
                    // Only IsGoal is assigned here. A script that records a goal sets
                    // GoalAthleteId with a separate assignment, committed by its own SetDataRaw.
                    self.IsGoal = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// GoalAthleteId
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_GoalAthleteId(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.GoalAthleteId;
                    // GoalAthleteId is pushed as an int; this getter does not check it against
                    // IsGoal or ToAthleteId.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// GoalAthleteId
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_GoalAthleteId(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    int v;
                    LuaHub.GetLua(l, 2, out v);
                    self.GoalAthleteId = v;
                    // Each setter writes back the whole MatchInfo, so every member of the copy,
                    // not only GoalAthleteId, is stored to slot 1 in one step.
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// FoulAthlete
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_FoulAthlete(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.FoulAthlete;
                    // FoulAthlete is an int here and is pushed as one value.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// FoulAthlete
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_FoulAthlete(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    int v;
                    LuaHub.GetLua(l, 2, out v);
                    // Any int from slot 2 is accepted as FoulAthlete; no lookup against athlete
                    // ids happens in this callback.
                    self.FoulAthlete = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// DisplayTimeOffset
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_DisplayTimeOffset(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.DisplayTimeOffset;
                    // DisplayTimeOffset is a float, pushed as a single value.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// DisplayTimeOffset
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_DisplayTimeOffset(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    float v;
                    LuaHub.GetLua(l, 2, out v);
                    // Stored as read, with no clamping, so negative offsets pass through
                    // unchanged.
                    self.DisplayTimeOffset = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// StoppageTime
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_StoppageTime(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.StoppageTime;
                    // StoppageTime is the second float member and is pushed the same way as
                    // DisplayTimeOffset.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// StoppageTime
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_StoppageTime(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    float v;
                    LuaHub.GetLua(l, 2, out v);
                    // Like DisplayTimeOffset, StoppageTime is stored unchecked, and the two floats
                    // are set independently.
                    self.StoppageTime = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// IsDeployed
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_IsDeployed(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.IsDeployed;
                    // IsDeployed is pushed as one bool value.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// IsDeployed
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_IsDeployed(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    bool v;
                    LuaHub.GetLua(l, 2, out v);
                    self.IsDeployed = v;
                    // Commits the flag; if GetLua on slot 2 threw, this line is skipped and
                    // IsDeployed keeps its old value.
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// BreakReason
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_BreakReason(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.BreakReason;
                    // The enum type argument is written out, so the value goes through
                    // PushLua<MatchBreakReason>; how it appears in Lua is decided on that path.
                    LuaHub.PushLua<ActionLayer.MatchBreakReason>(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// BreakReason
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_BreakReason(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    ActionLayer.MatchBreakReason v;
                    // GetLua<MatchBreakReason> converts slot 2 to the enum. This callback does not
                    // check that the result is a named member, so any such check lives in that
                    // conversion.
                    LuaHub.GetLua<ActionLayer.MatchBreakReason>(l, 2, out v);
                    self.BreakReason = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// Stage
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_Stage(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.Stage;
                    // Stage is pushed through PushLua<MatchStage>, the same enum handling as
                    // BreakReason.
                    LuaHub.PushLua<ActionLayer.MatchStage>(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// Stage
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_Stage(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    ActionLayer.MatchStage v;
                    // Same enum handling as BreakReason, with MatchStage; this setter changes only
                    // Stage and leaves BreakReason as it was.
                    LuaHub.GetLua<ActionLayer.MatchStage>(l, 2, out v);
                    self.Stage = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// PenaltyShootOutRound
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_PenaltyShootOutRound(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.PenaltyShootOutRound;
                    // PenaltyShootOutRound is pushed as a single int.
                    LuaHub.PushLua(l, v);
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region stfld
            /// <summary>
            /// PenaltyShootOutRound
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_PenaltyShootOutRound(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    int v;
                    LuaHub.GetLua(l, 2, out v);
                    // Stored unchecked; no bound is taken from the length of PenaltyShootOutScore.
                    self.PenaltyShootOutRound = v;
                    SetDataRaw(l, 1, self);
                    return 0;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                return 0;
            }
            #endregion
            #region ldfld
            /// <summary>
            /// PenaltyShootOutScore
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_PenaltyShootOutScore(System.IntPtr l)
            {
                try
                {
                    ActionLayer.MatchInfo self = (ActionLayer.MatchInfo)GetLuaChecked(l, 1);
                    var v = self.PenaltyShootOutScore;
                    // The array is pushed with its element type ActionLayer.PenaltyShootOutScore
                    // spelled out, as for ToAthleteId; Lua receives whatever representation LuaHub
                    // uses for such arrays.
                    LuaHub.PushLua<ActionLayer.PenaltyShootOutScore[]>(l, v);
                    // One result, as with every getter here.
                    return 1;
                }
                catch (System.Exception e)
                {
                    LuaHub.LogError(l, e);
                }
                // Failure path: 0 results, so the Lua read yields nil after the error is logged.
                return 0;
            }
            #endregion
            #endregion
        }
    }
}
