/*
 * Exposes the Dribble, Pass and PostShoot action structs and the Pass.PassType enum to Lua through
 * precompiled type hubs, with one nested hub class per type. Each field gets a static getter
 * callback and a static setter callback, and the hub's constructor places them in its instance
 * field tables. A getter reads the struct at stack slot 1 and pushes one field. A setter reads the
 * struct, changes a copy and writes the whole copy back to slot 1 with SetDataRaw. All struct
 * reads and writes go through LuaCommonMeta.LuaTransCommon.Instance, and a failed read falls back
 * to the default struct. An exception in any callback is logged and returned to Lua as zero
 * results.
 */
using System;
using UnityEngine;
using Valvalor.UnityExtension;
using Valvalor.UnityEngineEx;

namespace Valvalor.LuaLib
{
	public static partial class LuaHubClient
	{
		public partial class TypeHubPrecompiled_ActionLayer_AthleteAction_Dribble : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.AthleteAction.Dribble>
		{
			/// <summary>
			/// Each callback is wrapped once in a static readonly delegate, so the same delegate
			/// object stays referenced for the life of the type. The gf_ fields wrap getters and
			/// the sf_ fields wrap setters.
			/// </summary>
			private static readonly LuaCoreLib.CFunction ___gf_isFouled = new LuaCoreLib.CFunction(___gm_isFouled);
			private static readonly LuaCoreLib.CFunction ___sf_isFouled = new LuaCoreLib.CFunction(___sm_isFouled);
			private static readonly LuaCoreLib.CFunction ___gf_isStolen = new LuaCoreLib.CFunction(___gm_isStolen);
			private static readonly LuaCoreLib.CFunction ___sf_isStolen = new LuaCoreLib.CFunction(___sm_isStolen);
			private static readonly LuaCoreLib.CFunction ___gf_stealAthlete = new LuaCoreLib.CFunction(___gm_stealAthlete);
			private static readonly LuaCoreLib.CFunction ___sf_stealAthlete = new LuaCoreLib.CFunction(___sm_stealAthlete);
			private static readonly LuaCoreLib.CFunction ___gf_foulAthlete = new LuaCoreLib.CFunction(___gm_foulAthlete);
			private static readonly LuaCoreLib.CFunction ___sf_foulAthlete = new LuaCoreLib.CFunction(___sm_foulAthlete);

			/// <summary>
			/// Getter for isStolen. It reads the Dribble at slot 1, pushes the bool and returns 1,
			/// which is the count of pushed results. MonoPInvokeCallback marks the method as a
			/// static callback that native Lua code can call under ahead-of-time compilation.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_isStolen(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					var r1 = val.isStolen;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					// The error is logged instead of rethrown, so no exception unwinds across the
					// native Lua call. Returning 0 gives Lua no result, which reads as nil.
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			/// <summary>
			/// Setter for isStolen. Lua passes the struct at slot 1 and the new value at slot 2.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_isStolen(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					LuaHub.GetLua(l, 2, out bool v0);
					val.isStolen = v0;
					// Dribble is a value type, so val is a copy. Without this write back to slot
					// 1, the assignment above would be lost when the method returns.
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			/// <summary>
			/// Getter for stealAthlete. It pushes the int field as one result.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_stealAthlete(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					var r1 = val.stealAthlete;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_stealAthlete(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// The new value is read as an int. For example, self.stealAthlete = 7 stores 7
					// in the copy, which is then written back to slot 1.
					LuaHub.GetLua(l, 2, out int v0);
					val.stealAthlete = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			/// <summary>
			/// Getter for foulAthlete. It follows the same read-and-push pattern as the other
			/// getters.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_foulAthlete(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					var r1 = val.foulAthlete;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_foulAthlete(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					LuaHub.GetLua(l, 2, out int v0);
					// This changes only the local copy. The SetDataRaw call on the next line is
					// what updates the Lua value.
					val.foulAthlete = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			/// <summary>
			/// Untyped entry point. It unboxes val to Dribble, so a null or differently typed
			/// object throws here. It returns IntPtr.Zero whatever the typed overload returns.
			/// </summary>
			public override System.IntPtr PushLua(System.IntPtr l, object val)
			{
				PushLua(l, (ActionLayer.AthleteAction.Dribble)val);
				return System.IntPtr.Zero;
			}

			/// <summary>
			/// Unboxes the value and writes it into the Lua value at index through the shared
			/// translator.
			/// </summary>
			public override void SetData(System.IntPtr l, int index, object val)
			{
				SetDataRaw(l, index, (ActionLayer.AthleteAction.Dribble)val);
			}

			/// <summary>
			/// Returns the struct boxed as object. It is the default Dribble when the slot does not
			/// hold one.
			/// </summary>
			public override object GetLuaObject(System.IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}

			/// <summary>
			/// Reads the struct only when the slot holds a Lua table. Any other value, including
			/// nil, yields default(Dribble) instead of an error, so a getter called on such a value
			/// pushes false or 0.
			/// </summary>
			public static ActionLayer.AthleteAction.Dribble GetLuaChecked(System.IntPtr l, int index)
			{
				if(LuaCoreLib.istable(l, index))
					return GetLuaRaw(l, index);
				return default(ActionLayer.AthleteAction.Dribble);
			}

			/// <summary>
			/// Boxes the struct and calls the base class's object overload directly. This skips the
			/// object override above, so the call does not loop back into it.
			/// </summary>
			public override System.IntPtr PushLua(System.IntPtr l, ActionLayer.AthleteAction.Dribble val)
			{
				return base.PushLua(l, (object)val);
			}

			public override void SetData(System.IntPtr l, int index, ActionLayer.AthleteAction.Dribble val)
			{
				SetDataRaw(l, index, val);
			}

			public override ActionLayer.AthleteAction.Dribble GetLua(System.IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}

			/// <summary>
			/// Every write, from SetData and from each field setter, passes through the single
			/// LuaTransCommon instance.
			/// </summary>
			public static void SetDataRaw(System.IntPtr l, int index, ActionLayer.AthleteAction.Dribble val)
			{
				LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
			}

			/// <summary>
			/// Takes whatever LuaTransCommon returns for index and accepts it only if it is a boxed
			/// Dribble. A value of any other type gives default(Dribble) instead of a cast error.
			/// </summary>
			public static ActionLayer.AthleteAction.Dribble GetLuaRaw(System.IntPtr l, int index)
			{
				object luaVal = LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
				if(luaVal is ActionLayer.AthleteAction.Dribble)
					return (ActionLayer.AthleteAction.Dribble)luaVal;
				return default(ActionLayer.AthleteAction.Dribble);
			}

		}

		/// <summary>
		/// Lua hub for the Pass struct. It wires precompiled getters and setters for targetAthlete,
		/// targetPosition and passType.
		/// </summary>
		public class TypeHubPrecompiled_ActionLayer_AthleteAction_Pass : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.AthleteAction.Pass>
		{
			/// <summary>
			/// Shared instance of the PassType enum hub. It is created when this class's static
			/// fields are initialised.
			/// </summary>
			public static TypeHubPrecompiled_ActionLayer_AthleteAction_Pass_PassType ___tp_ActionLayer_AthleteAction_Pass_PassType = new TypeHubPrecompiled_ActionLayer_AthleteAction_Pass_PassType();
			public TypeHubPrecompiled_ActionLayer_AthleteAction_Pass()
			{
				if(LuaHub.LuaHubC.Ready) { }
				// Builds on the entry already stored under targetAthlete: it keeps that entry's
				// _Method and adds the precompiled getter. Each field needs both an Index entry
				// for reads and a NewIndex entry for writes.
				_InstanceFieldsIndex["targetAthlete"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["targetAthlete"]._Method, _Precompiled = ___gf_targetAthlete };
				_InstanceFieldsNewIndex["targetAthlete"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["targetAthlete"]._Method, _Precompiled = ___sf_targetAthlete };
				_InstanceFieldsIndex["targetPosition"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["targetPosition"]._Method, _Precompiled = ___gf_targetPosition };
				_InstanceFieldsNewIndex["targetPosition"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["targetPosition"]._Method, _Precompiled = ___sf_targetPosition };
				_InstanceFieldsIndex["passType"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["passType"]._Method, _Precompiled = ___gf_passType };
				_InstanceFieldsNewIndex["passType"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["passType"]._Method, _Precompiled = ___sf_passType };
			}
			private static readonly LuaCoreLib.CFunction ___gf_targetAthlete = new LuaCoreLib.CFunction(___gm_targetAthlete);
			private static readonly LuaCoreLib.CFunction ___sf_targetAthlete = new LuaCoreLib.CFunction(___sm_targetAthlete);
			private static readonly LuaCoreLib.CFunction ___gf_targetPosition = new LuaCoreLib.CFunction(___gm_targetPosition);
			private static readonly LuaCoreLib.CFunction ___sf_targetPosition = new LuaCoreLib.CFunction(___sm_targetPosition);
			private static readonly LuaCoreLib.CFunction ___gf_passType = new LuaCoreLib.CFunction(___gm_passType);
			private static readonly LuaCoreLib.CFunction ___sf_passType = new LuaCoreLib.CFunction(___sm_passType);

			/// <summary>
			/// Pass has no static members with precompiled callbacks, so nothing is registered
			/// here.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_targetAthlete(System.IntPtr l)
			{
				try
				{
					// As in every getter, a non-table self yields the default struct, so this
					// pushes 0.
					var val = GetLuaChecked(l, 1);
					var r1 = val.targetAthlete;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_targetAthlete(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// The target is read from slot 2 as an int.
					LuaHub.GetLua(l, 2, out int v0);
					val.targetAthlete = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_targetPosition(System.IntPtr l)
			{
				try
				{
					// Getter for targetPosition. It pushes the Vector2 field through LuaHub.
					var val = GetLuaChecked(l, 1);
					var r1 = val.targetPosition;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_targetPosition(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// The new position is read from slot 2 as a UnityEngine.Vector2.
					LuaHub.GetLua(l, 2, out UnityEngine.Vector2 v0);
					val.targetPosition = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			/// <summary>
			/// passType is an enum, so it is pushed through LuaHubClient's overload. The int, bool,
			/// float and Vector2 fields use LuaHub's overloads instead.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_passType(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					var r1 = val.passType;
					LuaHubClient.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_passType(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// Slot 2 is read as a PassType through LuaHubClient's enum overload before it
					// is stored in the copy.
					LuaHubClient.GetLua(l, 2, out ActionLayer.AthleteAction.Pass.PassType v0);
					val.passType = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			public override System.IntPtr PushLua(System.IntPtr l, object val)
			{
				// Same unboxing pattern as the Dribble hub. A null or non-Pass object throws at
				// this cast.
				PushLua(l, (ActionLayer.AthleteAction.Pass)val);
				return System.IntPtr.Zero;
			}

			public override void SetData(System.IntPtr l, int index, object val)
			{
				SetDataRaw(l, index, (ActionLayer.AthleteAction.Pass)val);
			}

			public override object GetLuaObject(System.IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}

			/// <summary>
			/// For example, if a Lua number is passed at index 1, this returns a Pass with
			/// targetAthlete 0 and targetPosition (0, 0).
			/// </summary>
			public static ActionLayer.AthleteAction.Pass GetLuaChecked(System.IntPtr l, int index)
			{
				if(LuaCoreLib.istable(l, index))
					return GetLuaRaw(l, index);
				return default(ActionLayer.AthleteAction.Pass);
			}

			public override System.IntPtr PushLua(System.IntPtr l, ActionLayer.AthleteAction.Pass val)
			{
				return base.PushLua(l, (object)val);
			}

			public override void SetData(System.IntPtr l, int index, ActionLayer.AthleteAction.Pass val)
			{
				SetDataRaw(l, index, val);
			}

			public override ActionLayer.AthleteAction.Pass GetLua(System.IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}

			public static void SetDataRaw(System.IntPtr l, int index, ActionLayer.AthleteAction.Pass val)
			{
				// Writes the boxed Pass into the Lua value at index through the shared translator.
				LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
			}

			public static ActionLayer.AthleteAction.Pass GetLuaRaw(System.IntPtr l, int index)
			{
				// A stored value that is not a Pass gives default(Pass) instead of throwing.
				object luaVal = LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
				if(luaVal is ActionLayer.AthleteAction.Pass)
					return (ActionLayer.AthleteAction.Pass)luaVal;
				return default(ActionLayer.AthleteAction.Pass);
			}

		}

		/// <summary>
		/// Lua hub for the PassType enum. It registers a precompiled ToString dispatcher and
		/// converts between the enum and Lua numbers.
		/// </summary>
		public class TypeHubPrecompiled_ActionLayer_AthleteAction_Pass_PassType : LuaTypeHub.TypeHubEnumPrecompiled<ActionLayer.AthleteAction.Pass.PassType>
		{
			private static readonly LuaCoreLib.CFunction ___fm_ToString = new LuaCoreLib.CFunction(___mm_ToString);

			public TypeHubPrecompiled_ActionLayer_AthleteAction_Pass_PassType()
			{
				// Keeps the reflected _Method for ToString and attaches the precompiled callback
				// alongside it.
				_InstanceMethods["ToString"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceMethods["ToString"]._Method, _Precompiled = ___fm_ToString };
			}

			/// <summary>
			/// PassType has no static members with precompiled callbacks.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
			}

			/// <summary>
			/// Chooses a ToString overload from the argument count and the type of slot 2. The enum
			/// value itself is always at slot 1.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_ToString(System.IntPtr l)
			{
				try
				{
					var top = LuaCoreLib.gettop(l);
					// Only the value is given, so plain ToString() is called. It returns the
					// member name, or the number for a value that has no named member.
					if(top == 1)
					{
						LuaHubClient.GetLua(l, 1, out ActionLayer.AthleteAction.Pass.PassType val);
						var r1 = val.ToString();
						LuaHub.PushLua(l, r1);
						return 1;
					}
					// With three or more arguments, slot 2 is the format string and slot 3 the
					// IFormatProvider. Any further arguments are ignored.
					if(top >= 3)
					{
						LuaHubClient.GetLua(l, 1, out ActionLayer.AthleteAction.Pass.PassType val20);
						LuaHub.GetLua(l, 2, out string v20_0);
						LuaHub.GetLua<System.IFormatProvider>(l, 3, out System.IFormatProvider v20_1);
						var r21_20 = val20.ToString(v20_0, v20_1);
						LuaHub.PushLua(l, r21_20);
						return 1;
					}
					// Every other count reaches this test. A Lua string in slot 2, or a value
					// whose C# type is string, selects ToString(format). For example,
					// passType:ToString("D") returns the underlying number as decimal text.
					if((LuaCoreLib.type(l, 2) == (int)LuaValueType.String) || (LuaHub.GetType(l, 2) == typeof(string)))
					{
						LuaHubClient.GetLua(l, 1, out ActionLayer.AthleteAction.Pass.PassType val18);
						LuaHub.GetLua(l, 2, out string v18_0);
						var r19_18 = val18.ToString(v18_0);
						LuaHub.PushLua(l, r19_18);
						return 1;
					}
					// Otherwise slot 2 is taken as an IFormatProvider, and the IFormatProvider
					// overload is called.
					LuaHubClient.GetLua(l, 1, out ActionLayer.AthleteAction.Pass.PassType val16);
					LuaHub.GetLua<System.IFormatProvider>(l, 2, out System.IFormatProvider v16_0);
					var r17_16 = val16.ToString(v16_0);
					LuaHub.PushLua(l, r17_16);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			/// <summary>
			/// The double is cast directly to the enum, which drops any fraction. For example, 2.9
			/// becomes the value 2, and a number with no named member still converts.
			/// </summary>
			public override ActionLayer.AthleteAction.Pass.PassType ConvertFromNum(double val)
			{
				return (ActionLayer.AthleteAction.Pass.PassType)val;
			}

			/// <summary>
			/// Casts through int, so Lua sees the enum's integer value as a double. For example, a
			/// member with value 3 becomes 3.0.
			/// </summary>
			public override double ConvertToNum(ActionLayer.AthleteAction.Pass.PassType val)
			{
				return (int)val;
			}
		}

		public partial class TypeHubPrecompiled_ActionLayer_AthleteAction_PostShoot : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.AthleteAction.PostShoot>
		{
			/// <summary>
			/// Attaches precompiled getters and setters for six fields. Each pair goes into the
			/// Index and NewIndex entries already present under that field name.
			/// </summary>
			public TypeHubPrecompiled_ActionLayer_AthleteAction_PostShoot()
			{
				if(LuaHub.LuaHubC.Ready) { }
				_InstanceFieldsIndex["goalProbability"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["goalProbability"]._Method, _Precompiled = ___gf_goalProbability };
				_InstanceFieldsNewIndex["goalProbability"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["goalProbability"]._Method, _Precompiled = ___sf_goalProbability };
				_InstanceFieldsIndex["shootResult"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["shootResult"]._Method, _Precompiled = ___gf_shootResult };
				_InstanceFieldsNewIndex["shootResult"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["shootResult"]._Method, _Precompiled = ___sf_shootResult };
				_InstanceFieldsIndex["targetPosition"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["targetPosition"]._Method, _Precompiled = ___gf_targetPosition };
				_InstanceFieldsNewIndex["targetPosition"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["targetPosition"]._Method, _Precompiled = ___sf_targetPosition };
				_InstanceFieldsIndex["targetPositionHeight"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["targetPositionHeight"]._Method, _Precompiled = ___gf_targetPositionHeight };
				_InstanceFieldsNewIndex["targetPositionHeight"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["targetPositionHeight"]._Method, _Precompiled = ___sf_targetPositionHeight };
				_InstanceFieldsIndex["projectedControlPosition"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["projectedControlPosition"]._Method, _Precompiled = ___gf_projectedControlPosition };
				_InstanceFieldsNewIndex["projectedControlPosition"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["projectedControlPosition"]._Method, _Precompiled = ___sf_projectedControlPosition };
				_InstanceFieldsIndex["flyDuration"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsIndex["flyDuration"]._Method, _Precompiled = ___gf_flyDuration };
				_InstanceFieldsNewIndex["flyDuration"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled { _Method = _InstanceFieldsNewIndex["flyDuration"]._Method, _Precompiled = ___sf_flyDuration };
			}

			/// <summary>
			/// For PostShoot, only the constructor gets a precompiled callback. It is set in place
			/// on the existing _Ctor entry.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
				_Ctor._Precompiled = ___fm_ctor;
			}

			/// <summary>
			/// Lua-side constructor. It ignores any arguments and pushes default(PostShoot), so
			/// each field holds its type's default until it is set field by field.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_ctor(System.IntPtr l)
			{
				try
				{
					ActionLayer.AthleteAction.PostShoot ins;
					ins = default(ActionLayer.AthleteAction.PostShoot);
					LuaHubClient.PushLua(l, ins);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_goalProbability(System.IntPtr l)
			{
				try
				{
					// Getter for goalProbability. It pushes the float field.
					var val = GetLuaChecked(l, 1);
					var r1 = val.goalProbability;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_goalProbability(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// The value in slot 2 is read as a float before it is stored in the copy.
					LuaHub.GetLua(l, 2, out float v0);
					val.goalProbability = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_shootResult(System.IntPtr l)
			{
				try
				{
					// Getter for shootResult. Like passType, this enum field is pushed through
					// LuaHubClient instead of LuaHub.
					var val = GetLuaChecked(l, 1);
					var r1 = val.shootResult;
					LuaHubClient.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_shootResult(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// Slot 2 is read as an ActionLayer.ShootResult through the client-side enum
					// overload.
					LuaHubClient.GetLua(l, 2, out ActionLayer.ShootResult v0);
					val.shootResult = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_targetPosition(System.IntPtr l)
			{
				try
				{
					// Getter for targetPosition. It pushes the Vector2 field.
					var val = GetLuaChecked(l, 1);
					var r1 = val.targetPosition;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_targetPosition(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// Slot 2 is read as a Vector2, and the whole struct is then written back to
					// slot 1.
					LuaHub.GetLua(l, 2, out UnityEngine.Vector2 v0);
					val.targetPosition = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_targetPositionHeight(System.IntPtr l)
			{
				try
				{
					// Getter for targetPositionHeight. It pushes the float field.
					var val = GetLuaChecked(l, 1);
					var r1 = val.targetPositionHeight;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_targetPositionHeight(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// The height is read as a float and replaces the field in the copy.
					LuaHub.GetLua(l, 2, out float v0);
					val.targetPositionHeight = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_projectedControlPosition(System.IntPtr l)
			{
				try
				{
					// Getter for projectedControlPosition. It pushes the Vector2 field.
					var val = GetLuaChecked(l, 1);
					var r1 = val.projectedControlPosition;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_projectedControlPosition(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// Slot 2 is read as a Vector2, and the whole struct is then written back to
					// slot 1.
					LuaHub.GetLua(l, 2, out UnityEngine.Vector2 v0);
					val.projectedControlPosition = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_flyDuration(System.IntPtr l)
			{
				try
				{
					// Getter for flyDuration. It pushes the float field.
					var val = GetLuaChecked(l, 1);
					var r1 = val.flyDuration;
					LuaHub.PushLua(l, r1);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_flyDuration(System.IntPtr l)
			{
				try
				{
					var val = GetLuaChecked(l, 1);
					// The duration is read as a float, and the write-back on the next lines makes
					// the change visible to Lua.
					LuaHub.GetLua(l, 2, out float v0);
					val.flyDuration = v0;
					SetDataRaw(l, 1, val);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			public override System.IntPtr PushLua(System.IntPtr l, object val)
			{
				// Unboxes to PostShoot. A null or differently typed object throws before anything
				// is pushed.
				PushLua(l, (ActionLayer.AthleteAction.PostShoot)val);
				return System.IntPtr.Zero;
			}

			public override void SetData(System.IntPtr l, int index, object val)
			{
				SetDataRaw(l, index, (ActionLayer.AthleteAction.PostShoot)val);
			}

			public override object GetLuaObject(System.IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}

			/// <summary>
			/// This check also runs in the setters. A non-table self gives a default struct, which
			/// the setter then changes and writes back to slot 1.
			/// </summary>
			public static ActionLayer.AthleteAction.PostShoot GetLuaChecked(System.IntPtr l, int index)
			{
				if(LuaCoreLib.istable(l, index))
					return GetLuaRaw(l, index);
				return default(ActionLayer.AthleteAction.PostShoot);
			}

			public override System.IntPtr PushLua(System.IntPtr l, ActionLayer.AthleteAction.PostShoot val)
			{
				// Calls the base object overload directly, bypassing the override above, so the
				// call does not recurse.
				return base.PushLua(l, (object)val);
			}

			public override void SetData(System.IntPtr l, int index, ActionLayer.AthleteAction.PostShoot val)
			{
				SetDataRaw(l, index, val);
			}

			public override ActionLayer.AthleteAction.PostShoot GetLua(System.IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}

			public static void SetDataRaw(System.IntPtr l, int index, ActionLayer.AthleteAction.PostShoot val)
			{
				// Every PostShoot write goes through the same shared LuaTransCommon instance as
				// the other hubs.
				LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
			}

			public static ActionLayer.AthleteAction.PostShoot GetLuaRaw(System.IntPtr l, int index)
			{
				// Accepts the stored value only if it is a boxed PostShoot. Otherwise it returns
				// default(PostShoot) with all fields zero.
				object luaVal = LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
				if(luaVal is ActionLayer.AthleteAction.PostShoot)
					return (ActionLayer.AthleteAction.PostShoot)luaVal;
				return default(ActionLayer.AthleteAction.PostShoot);
			}

		}
	}
}
