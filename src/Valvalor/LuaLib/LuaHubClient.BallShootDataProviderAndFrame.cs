/*
 * Bridges several ActionLayer types to Lua. Each nested hub class pairs a C# type with static
 * callbacks that Lua invokes through native code; a callback reads its arguments from the Lua
 * stack, calls the C# member, and pushes any result back. The struct hubs (BallOffset, BallShoot,
 * Frame) read and write values through LuaTransCommon.Instance, so each field setter below reads
 * the value, changes it and writes it back with SetDataRaw. CoreGameController and DataProvider
 * expose only static methods and fields. Every callback catches exceptions, logs them through
 * LuaHub.LogError and returns 0 results, so no exception flows back into the native Lua call.
 */
using AOT;
using System;
using UnityEngine;
namespace Valvalor.LuaLib
{
    public static partial class LuaHubClient
    {

		public partial class TypeHubPrecompiled_ActionLayer_BallOffset : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.BallOffset>
		{
			/// <summary>
			/// Boxed entry point for callers that don't know the type statically. A slot that
			/// doesn't hold a BallOffset still yields a boxed default(BallOffset), because
			/// GetLuaRaw falls back to default.
			/// </summary>
			public override object GetLuaObject(IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}

			/// <summary>
			/// Returns default(BallOffset) without calling LuaTransCommon when the slot isn't a
			/// table, for example nil or a number. A table holding some other type also ends up as
			/// default through GetLuaRaw's type test.
			/// </summary>
			public static ActionLayer.BallOffset GetLuaChecked(IntPtr l, int index)
			{
				if(LuaCoreLib.istable(l, index))
				{
					return GetLuaRaw(l, index);
				}
				return default(ActionLayer.BallOffset);
			}
	
			/// <summary>
			/// Pushing is left entirely to the base value-type hub; only reading and writing go
			/// through LuaTransCommon in this class.
			/// </summary>
			public override IntPtr PushLua(IntPtr l, ActionLayer.BallOffset val)
			{
				return base.PushLua(l, val); 
			}
			
			public override void SetData(IntPtr l, int index, ActionLayer.BallOffset val)
			{
				SetDataRaw(l, index, val);
			}

			/// <summary>
			/// Unlike GetLuaChecked, this skips the istable test and relies only on GetLuaRaw's
			/// type check.
			/// </summary>
			public override ActionLayer.BallOffset GetLua(IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}
			
			/// <summary>
			/// Static readonly fields keep one instance of each delegate reachable for the life of
			/// the type. A delegate called back from native Lua must not be garbage-collected while
			/// Lua can still call it.
			/// </summary>
			static readonly LuaCoreLib.CFunction ___fm_ctor = new LuaCoreLib.CFunction(___mm_ctor);
			static readonly LuaCoreLib.CFunction ___gf_offset = new LuaCoreLib.CFunction(___gm_offset);
			static readonly LuaCoreLib.CFunction ___sf_offset = new LuaCoreLib.CFunction(___sm_offset);
			static readonly LuaCoreLib.CFunction ___gf_deltaTime = new LuaCoreLib.CFunction(___gm_deltaTime);
			static readonly LuaCoreLib.CFunction ___sf_deltaTime = new LuaCoreLib.CFunction(___sm_deltaTime);
			static readonly LuaCoreLib.CFunction ___gf_normalizedTime = new LuaCoreLib.CFunction(___gm_normalizedTime);
			static readonly LuaCoreLib.CFunction ___sf_normalizedTime = new LuaCoreLib.CFunction(___sm_normalizedTime);
			
#region lua->cs
			/// <summary>
			/// Static so that the static callbacks can write a changed value back without a hub
			/// instance; the copy into the Lua value is done by the shared LuaTransCommon.Instance.
			/// </summary>
			public static void SetDataRaw(IntPtr l, int index, ActionLayer.BallOffset val)
			{
				LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
			}
			
			
			/// <summary>
			/// The is-test checks the exact boxed type and also guards the unboxing cast. Any other
			/// result, including null, becomes default(BallOffset) rather than an
			/// InvalidCastException.
			/// </summary>
			public static ActionLayer.BallOffset GetLuaRaw(IntPtr l, int index)
			{
				var retonly = LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
				if(retonly is ActionLayer.BallOffset)
				{
					return (ActionLayer.BallOffset)retonly;
				}
				return default(ActionLayer.BallOffset);
			}
#endregion
				
		}


		/// <summary>
		/// Value-type hub for ActionLayer.BallShoot that exposes only its shooterId field to Lua;
		/// it precompiles no constructor and no static members.
		/// </summary>
		public class TypeHubPrecompiled_ActionLayer_BallShoot : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.BallShoot>
		{
			/// <summary>
			/// Static delegate fields are initialized with the type, before any instance
			/// constructor runs, so ___gf_shooterId and ___sf_shooterId are already set here. Each
			/// replacement copies _Method from the entry already stored under the same key, so that
			/// entry must exist when this body runs.
			/// </summary>
			public TypeHubPrecompiled_ActionLayer_BallShoot()
			{
				//CSharpInstanceField
				_InstanceFieldsIndex["shooterId"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["shooterId"]._Method, _Precompiled = ___gf_shooterId };
				// Reading and writing the same field use separate tables, so the setter needs its
				// own entry alongside the getter's.
				_InstanceFieldsNewIndex["shooterId"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["shooterId"]._Method, _Precompiled = ___sf_shooterId };
			}

			/// <summary>
			/// Left empty: BallShoot gets no precompiled constructor, and _Ctor is not touched
			/// here, unlike in the Frame hub.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
			}


			/// <summary>
			/// Slot 1 holds the struct. Returning 1 tells Lua that one value, the int shooterId,
			/// was pushed. A non-table in slot 1 reads as default(BallShoot), so the pushed value
			/// is that default's shooterId.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___gm_shooterId (IntPtr l) { try{  ActionLayer.BallShoot obj = GetLuaChecked(l, 1);

				var _retint32 = obj.shooterId; LuaHub.PushLua(l, _retint32); return 1;



				} catch (Exception e) {LuaHub.LogError(l, e); return 0; } }

			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___sm_shooterId (IntPtr l) { try{  ActionLayer.BallShoot obj = GetLuaChecked(l, 1);
// Slot 1 is the struct being assigned to and slot 2 holds the new int value.
int val_shooterId; LuaHub.GetLua(l, 2, out val_shooterId);
// obj is an unboxed copy of the struct, not a live view of the Lua value. SetDataRaw writes the
// changed copy back into slot 1; without that call the assignment would never reach Lua.
obj.shooterId = val_shooterId;SetDataRaw(l, 1, obj);return 0;

} catch (Exception e) {LuaHub.LogError(l, e); return 0; } }
		
			/// <summary>
			/// Non-generic entry point. The cast throws if val holds another type. The typed
			/// overload's return value is discarded, and IntPtr.Zero is always returned.
			/// </summary>
			public override IntPtr PushLua(IntPtr l, object val)
			{
				PushLua(l, (ActionLayer.BallShoot)val);
				return IntPtr.Zero;
			}
			/// <summary>
			/// Same cast as the object PushLua, so a value of another type throws before anything
			/// is written.
			/// </summary>
			public override void SetData(IntPtr l, int index, object val)
			{
				SetDataRaw(l, index, (ActionLayer.BallShoot)val);
			}
			public override object GetLuaObject(IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}
			
			/// <summary>
			/// Same table guard as the other hubs; the shooterId callbacks use it to read their
			/// self argument.
			/// </summary>
			public static ActionLayer.BallShoot GetLuaChecked(IntPtr l, int index)
			{
				if(LuaCoreLib.istable(l, index))
				{
					return GetLuaRaw(l, index);
				}
				return default(ActionLayer.BallShoot);
			}
	
			public override IntPtr PushLua(IntPtr l, ActionLayer.BallShoot val)
			{
				return base.PushLua(l, val); 
			}
			
			public override void SetData(IntPtr l, int index, ActionLayer.BallShoot val)
			{
				SetDataRaw(l, index, val);
			}

			public override ActionLayer.BallShoot GetLua(IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}
			
			static readonly LuaCoreLib.CFunction ___gf_shooterId = new LuaCoreLib.CFunction(___gm_shooterId);
			static readonly LuaCoreLib.CFunction ___sf_shooterId = new LuaCoreLib.CFunction(___sm_shooterId);
			
#region lua->cs
			public static void SetDataRaw(IntPtr l, int index, ActionLayer.BallShoot val)
			{
				LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
			}
			
			
			/// <summary>
			/// Any result that isn't a boxed BallShoot, including null, becomes default(BallShoot)
			/// instead of throwing.
			/// </summary>
			public static ActionLayer.BallShoot GetLuaRaw(IntPtr l, int index)
			{
				var retonly = LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
				if(retonly is ActionLayer.BallShoot)
				{
					return (ActionLayer.BallShoot)retonly;
				}
				return default(ActionLayer.BallShoot);
			}
#endregion
				
		}


		/// <summary>
		/// Hub on the common base for CoreGameController; only its static methods NeedToStop and
		/// Stop get precompiled callbacks.
		/// </summary>
		public class TypeHubPrecompiled_ActionLayer_CoreGameController : LuaTypeHub.TypeHubCommonPrecompiled
		{
			/// <summary>
			/// The parameterless constructor fixes the type to CoreGameController; the Type
			/// overload passes whatever type it receives straight to the base.
			/// </summary>
			public TypeHubPrecompiled_ActionLayer_CoreGameController():this(typeof(ActionLayer.CoreGameController))
			{}
			
			public TypeHubPrecompiled_ActionLayer_CoreGameController(Type type):base(type)
			{}
			
			/// <summary>
			/// Replaces the NeedToStop and Stop entries while keeping their _Method and attaching
			/// the fast delegates, so both names must already be present in _StaticMethods.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
				//CSharpStaticFunction
 				_StaticMethods["NeedToStop"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["NeedToStop"]._Method, _Precompiled = ___sfm_NeedToStop };
				_StaticMethods["Stop"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["Stop"]._Method, _Precompiled = ___sfm_Stop };
			}
                                                            
						/// <summary>
						/// Reads no Lua arguments. It pushes the bool result and returns 1 so that
						/// Lua receives it.
						/// </summary>
						[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_NeedToStop (IntPtr l) { try {                                       

var _retb = ActionLayer.CoreGameController.NeedToStop(); LuaHub.PushLua(l, _retb); return 1;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			/// <summary>
			/// Returns 0 because Stop yields no value. If Stop throws, the error is logged and Lua
			/// also gets no result.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_Stop (IntPtr l) { try {                                       

ActionLayer.CoreGameController.Stop();return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			static readonly LuaCoreLib.CFunction ___sfm_NeedToStop = new LuaCoreLib.CFunction(___smm_NeedToStop);
			static readonly LuaCoreLib.CFunction ___sfm_Stop = new LuaCoreLib.CFunction(___smm_Stop);
		}
		/// <summary>
		/// Exposes DataProvider's static calls (Reset, Wait, Continue and the enqueue and clear
		/// operations) plus its operationJson and hasNewShootAction static fields to Lua.
		/// </summary>
		public class TypeHubPrecompiled_ActionLayer_DataProvider : LuaTypeHub.TypeHubCommonPrecompiled
		{
			public TypeHubPrecompiled_ActionLayer_DataProvider():this(typeof(ActionLayer.DataProvider))
			{}
			
			public TypeHubPrecompiled_ActionLayer_DataProvider(Type type):base(type)
			{}
			
			/// <summary>
			/// Registers nine methods and two fields, each field with separate read and write
			/// entries. Every replaced name must already have an entry, because its _Method is read
			/// back from that entry.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
				//CSharpStaticFunction
 				_StaticMethods["Reset"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["Reset"]._Method, _Precompiled = ___sfm_Reset };
				_StaticMethods["MatchEnqueue"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["MatchEnqueue"]._Method, _Precompiled = ___sfm_MatchEnqueue };
				_StaticMethods["Wait"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["Wait"]._Method, _Precompiled = ___sfm_Wait };
				_StaticMethods["Continue"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["Continue"]._Method, _Precompiled = ___sfm_Continue };
				_StaticMethods["PlayerTeamEnqueue"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["PlayerTeamEnqueue"]._Method, _Precompiled = ___sfm_PlayerTeamEnqueue };
				_StaticMethods["OpponentEnqueue"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["OpponentEnqueue"]._Method, _Precompiled = ___sfm_OpponentEnqueue };
				_StaticMethods["ClearActionQueue"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["ClearActionQueue"]._Method, _Precompiled = ___sfm_ClearActionQueue };
				_StaticMethods["ClearFrameQueue"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["ClearFrameQueue"]._Method, _Precompiled = ___sfm_ClearFrameQueue };
				_StaticMethods["PlayerEnqueue"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["PlayerEnqueue"]._Method, _Precompiled = ___sfm_PlayerEnqueue };

				//CSharpStaticField
				_StaticFieldsIndex["operationJson"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsIndex["operationJson"]._Method, _Precompiled = ___sgf_operationJson };
				_StaticFieldsNewIndex["operationJson"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsNewIndex["operationJson"]._Method, _Precompiled = ___ssf_operationJson };
				_StaticFieldsIndex["hasNewShootAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsIndex["hasNewShootAction"]._Method, _Precompiled = ___sgf_hasNewShootAction };
				_StaticFieldsNewIndex["hasNewShootAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticFieldsNewIndex["hasNewShootAction"]._Method, _Precompiled = ___ssf_hasNewShootAction };
			}
                                                            
						[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_Reset (IntPtr l) { try {                                       

ActionLayer.DataProvider.Reset();return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			/// <summary>
			/// ActionLayer types such as MatchKeyFrame are read with LuaHubClient.GetLua, while
			/// primitives use LuaHub.GetLua. With no self argument, the first parameter is in slot
			/// 1.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_MatchEnqueue (IntPtr l) { try {            ActionLayer.MatchKeyFrame arg0; LuaHubClient.GetLua(l, 1, out arg0);                             
ActionLayer.DataProvider.MatchEnqueue(arg0);return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_Wait (IntPtr l) { try {                                       

ActionLayer.DataProvider.Wait();return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_Continue (IntPtr l) { try {                                       

ActionLayer.DataProvider.Continue();return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_PlayerTeamEnqueue (IntPtr l) { try {            ActionLayer.TeamFrame arg0; LuaHubClient.GetLua(l, 1, out arg0);                             
ActionLayer.DataProvider.PlayerTeamEnqueue(arg0);return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			/// <summary>
			/// Arguments map by stack position: slot 1 is the int and slot 2 the Action. For
			/// example, a Lua call with (3, act) becomes OpponentEnqueue(3, act).
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_OpponentEnqueue (IntPtr l) { try {            int arg0; LuaHub.GetLua(l, 1, out arg0);   
           ActionLayer.Action arg1; LuaHubClient.GetLua(l, 2, out arg1);                             
ActionLayer.DataProvider.OpponentEnqueue(arg0, arg1);return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			/// <summary>
			/// The int to pass comes from slot 1; nothing is pushed, so 0 is returned.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_ClearActionQueue (IntPtr l) { try {            int arg0; LuaHub.GetLua(l, 1, out arg0);                             
ActionLayer.DataProvider.ClearActionQueue(arg0);return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_ClearFrameQueue (IntPtr l) { try {            int arg0; LuaHub.GetLua(l, 1, out arg0);                             
ActionLayer.DataProvider.ClearFrameQueue(arg0);return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			/// <summary>
			/// Same stack layout as OpponentEnqueue: an int in slot 1 and an Action in slot 2.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___smm_PlayerEnqueue (IntPtr l) { try {            int arg0; LuaHub.GetLua(l, 1, out arg0);   
           ActionLayer.Action arg1; LuaHubClient.GetLua(l, 2, out arg1);                             
ActionLayer.DataProvider.PlayerEnqueue(arg0, arg1);return 0;                                       

			} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			/// <summary>
			/// Static field getter: reads nothing from the stack, pushes the current string and
			/// returns 1.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___sgm_operationJson (IntPtr l) { try {                   

var _rets = ActionLayer.DataProvider.operationJson; LuaHub.PushLua(l, _rets); return 1;                            

} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			/// <summary>
			/// The new value is taken from slot 1 and stored straight into the static field. There
			/// is no struct to write back, unlike the instance setters.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___ssm_operationJson (IntPtr l) { try {            string arg0; LuaHub.GetLua(l, 1, out arg0);                          
ActionLayer.DataProvider.operationJson = arg0;return 0;                                    

} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___sgm_hasNewShootAction (IntPtr l) { try {                   

var _retb = ActionLayer.DataProvider.hasNewShootAction; LuaHub.PushLua(l, _retb); return 1;                            

} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			/// <summary>
			/// Same pattern as the operationJson setter: a bool from slot 1 is assigned to the
			/// static field and nothing is returned to Lua.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___ssm_hasNewShootAction (IntPtr l) { try {            bool arg0; LuaHub.GetLua(l, 1, out arg0);                          
ActionLayer.DataProvider.hasNewShootAction = arg0;return 0;                                    

} catch (Exception e) { LuaHub.LogError(l, e); return 0; }}

			/// <summary>
			/// Held in static fields for the same delegate-lifetime reason as in the other hubs;
			/// RegPrecompiledStatic attaches them to the method and field tables.
			/// </summary>
			static readonly LuaCoreLib.CFunction ___sfm_Reset = new LuaCoreLib.CFunction(___smm_Reset);
			static readonly LuaCoreLib.CFunction ___sfm_MatchEnqueue = new LuaCoreLib.CFunction(___smm_MatchEnqueue);
			static readonly LuaCoreLib.CFunction ___sfm_Wait = new LuaCoreLib.CFunction(___smm_Wait);
			static readonly LuaCoreLib.CFunction ___sfm_Continue = new LuaCoreLib.CFunction(___smm_Continue);
			static readonly LuaCoreLib.CFunction ___sfm_PlayerTeamEnqueue = new LuaCoreLib.CFunction(___smm_PlayerTeamEnqueue);
			static readonly LuaCoreLib.CFunction ___sfm_OpponentEnqueue = new LuaCoreLib.CFunction(___smm_OpponentEnqueue);
			static readonly LuaCoreLib.CFunction ___sfm_ClearActionQueue = new LuaCoreLib.CFunction(___smm_ClearActionQueue);
			static readonly LuaCoreLib.CFunction ___sfm_ClearFrameQueue = new LuaCoreLib.CFunction(___smm_ClearFrameQueue);
			static readonly LuaCoreLib.CFunction ___sfm_PlayerEnqueue = new LuaCoreLib.CFunction(___smm_PlayerEnqueue);
			static readonly LuaCoreLib.CFunction ___sgf_operationJson = new LuaCoreLib.CFunction(___sgm_operationJson);
			static readonly LuaCoreLib.CFunction ___ssf_operationJson = new LuaCoreLib.CFunction(___ssm_operationJson);
			static readonly LuaCoreLib.CFunction ___sgf_hasNewShootAction = new LuaCoreLib.CFunction(___sgm_hasNewShootAction);
			static readonly LuaCoreLib.CFunction ___ssf_hasNewShootAction = new LuaCoreLib.CFunction(___ssm_hasNewShootAction);
		}

		/// <summary>
		/// Value-type hub for Frame: adds a precompiled constructor, GetPosition and GetRotation,
		/// and read/write access to the time, position and rotation fields.
		/// </summary>
		public class TypeHubPrecompiled_ActionLayer_Frame : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.Frame>
		{
			/// <summary>
			/// position and rotation are both registered as fields here, and their callbacks below
			/// treat both as Vector2.
			/// </summary>
			public TypeHubPrecompiled_ActionLayer_Frame()
			{
				//CSharpInstanceFunction
				_InstanceMethods["GetPosition"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetPosition"]._Method, _Precompiled = ___fm_GetPosition };
				_InstanceMethods["GetRotation"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetRotation"]._Method, _Precompiled = ___fm_GetRotation };
				//CSharpInstanceField
				_InstanceFieldsIndex["time"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["time"]._Method, _Precompiled = ___gf_time };
				_InstanceFieldsNewIndex["time"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["time"]._Method, _Precompiled = ___sf_time };
				_InstanceFieldsIndex["position"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["position"]._Method, _Precompiled = ___gf_position };
				_InstanceFieldsNewIndex["position"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["position"]._Method, _Precompiled = ___sf_position };
				_InstanceFieldsIndex["rotation"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["rotation"]._Method, _Precompiled = ___gf_rotation };
				_InstanceFieldsNewIndex["rotation"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["rotation"]._Method, _Precompiled = ___sf_rotation };
			}

			/// <summary>
			/// Unlike BallShoot, Frame's constructor is precompiled: Lua construction is routed to
			/// ___fm_ctor.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
				_Ctor._Precompiled = ___fm_ctor;
			}

			/// <summary>
			/// Ignores any Lua arguments. The Frame is built with its parameterless constructor,
			/// pushed through LuaHubClient.PushLua, and 1 is returned for that single value.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___mm_ctor(IntPtr l) { try { var obj = new  ActionLayer.Frame();

LuaHubClient.PushLua(l, obj);
return 1;

} catch (Exception e) { LuaHub.LogError(l, e); return 0; } }

			/// <summary>
			/// GetPosition pushes a Vector3, while the position field accessor pushes a Vector2, so
			/// Lua receives different types from the two.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___mm_GetPosition (IntPtr l) { try {   ActionLayer.Frame obj = GetLuaChecked(l, 1);                   

var _retUnityEngine_Vector3 = obj.GetPosition(); LuaHub.PushLua(l, _retUnityEngine_Vector3); return 1;                            

} catch (Exception e) { LuaHub.LogError(l, e); return 0; } }

			/// <summary>
			/// GetRotation pushes a Quaternion, while the rotation field accessor pushes a Vector2.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___mm_GetRotation (IntPtr l) { try {   ActionLayer.Frame obj = GetLuaChecked(l, 1);                   

var _retUnityEngine_Quaternion = obj.GetRotation(); LuaHub.PushLua(l, _retUnityEngine_Quaternion); return 1;                            

} catch (Exception e) { LuaHub.LogError(l, e); return 0; } }

			/// <summary>
			/// Reads the float time from the Frame in slot 1; a non-table slot reads as
			/// default(Frame).
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___gm_time (IntPtr l) { try {  ActionLayer.Frame obj = GetLuaChecked(l, 1);                  

var _retf = obj.time; LuaHub.PushLua(l, _retf); return 1;                           

} catch (Exception e) {LuaHub.LogError(l, e); return 0; } }

			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___sm_time (IntPtr l) { try {  ActionLayer.Frame obj = GetLuaChecked(l, 1);
float val_time; LuaHub.GetLua(l, 2, out val_time);
// Writes the changed Frame back into slot 1; without this step the new time would only change the
// local copy.
obj.time = val_time;SetDataRaw(l, 1, obj);return 0;

} catch (Exception e) {LuaHub.LogError(l, e); return 0; } }
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___gm_position (IntPtr l) { try {  ActionLayer.Frame obj = GetLuaChecked(l, 1);                  

var _retUnityEngine_Vector2 = obj.position; LuaHub.PushLua(l, _retUnityEngine_Vector2); return 1;                           

} catch (Exception e) {LuaHub.LogError(l, e); return 0; } }

			/// <summary>
			/// val_position starts as default because it is passed by ref, and C# requires ref
			/// arguments to be assigned first. obj is declared outside the try block but used only
			/// inside it.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___sm_position (IntPtr l) {  ActionLayer.Frame obj; try  {obj = GetLuaChecked(l, 1);
                UnityEngine.Vector2 val_position = default(UnityEngine.Vector2);LuaHub.GetLua(l, 2, ref val_position);
// Write-back step: SetDataRaw copies the changed Frame into slot 1 so the new position reaches
// Lua.
obj.position = val_position;SetDataRaw(l, 1, obj);return 0;

} catch (Exception e) {LuaHub.LogError(l, e); return 0; } }
			/// <summary>
			/// rotation is read as a Vector2 and pushed the same way as position.
			/// </summary>
			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___gm_rotation (IntPtr l) { try {  ActionLayer.Frame obj = GetLuaChecked(l, 1);                  

var _retUnityEngine_Vector2 = obj.rotation; LuaHub.PushLua(l, _retUnityEngine_Vector2); return 1;                           

} catch (Exception e) {LuaHub.LogError(l, e); return 0; } }

			[MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))] 
			static int ___sm_rotation (IntPtr l) {  ActionLayer.Frame obj; try  {obj = GetLuaChecked(l, 1);
                UnityEngine.Vector2 val_rotation = default(UnityEngine.Vector2);LuaHub.GetLua(l, 2, ref val_rotation);
// As with position, the new rotation reaches Lua only through the SetDataRaw write-back into slot
// 1.
obj.rotation = val_rotation;SetDataRaw(l, 1, obj);return 0;

} catch (Exception e) {LuaHub.LogError(l, e); return 0; } }
		
			/// <summary>
			/// The cast throws if val holds a different type; the typed overload's result is
			/// discarded and IntPtr.Zero is returned.
			/// </summary>
			public override IntPtr PushLua(IntPtr l, object val)
			{
				PushLua(l, (ActionLayer.Frame)val);
				return IntPtr.Zero;
			}
			public override void SetData(IntPtr l, int index, object val)
			{
				SetDataRaw(l, index, (ActionLayer.Frame)val);
			}
			public override object GetLuaObject(IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}
			
			/// <summary>
			/// Every Frame callback reads its self argument through this method, so a non-table
			/// self quietly becomes default(Frame) instead of raising an error.
			/// </summary>
			public static ActionLayer.Frame GetLuaChecked(IntPtr l, int index)
			{
				if(LuaCoreLib.istable(l, index))
				{
					return GetLuaRaw(l, index);
				}
				return default(ActionLayer.Frame);
			}
	
			public override IntPtr PushLua(IntPtr l, ActionLayer.Frame val)
			{
				return base.PushLua(l, val); 
			}
			
			public override void SetData(IntPtr l, int index, ActionLayer.Frame val)
			{
				SetDataRaw(l, index, val);
			}

			public override ActionLayer.Frame GetLua(IntPtr l, int index)
			{
				return GetLuaRaw(l, index);
			}
			
			/// <summary>
			/// One static delegate per precompiled entry that the constructor and
			/// RegPrecompiledStatic attach, kept alive for as long as the type is loaded.
			/// </summary>
			static readonly LuaCoreLib.CFunction ___fm_ctor = new LuaCoreLib.CFunction(___mm_ctor);
			static readonly LuaCoreLib.CFunction ___fm_GetPosition = new LuaCoreLib.CFunction(___mm_GetPosition);
			static readonly LuaCoreLib.CFunction ___fm_GetRotation = new LuaCoreLib.CFunction(___mm_GetRotation);
			static readonly LuaCoreLib.CFunction ___gf_time = new LuaCoreLib.CFunction(___gm_time);
			static readonly LuaCoreLib.CFunction ___sf_time = new LuaCoreLib.CFunction(___sm_time);
			static readonly LuaCoreLib.CFunction ___gf_position = new LuaCoreLib.CFunction(___gm_position);
			static readonly LuaCoreLib.CFunction ___sf_position = new LuaCoreLib.CFunction(___sm_position);
			static readonly LuaCoreLib.CFunction ___gf_rotation = new LuaCoreLib.CFunction(___gm_rotation);
			static readonly LuaCoreLib.CFunction ___sf_rotation = new LuaCoreLib.CFunction(___sm_rotation);
			
#region lua->cs
			public static void SetDataRaw(IntPtr l, int index, ActionLayer.Frame val)
			{
				LuaCommonMeta.LuaTransCommon.Instance.SetData(l, index, val);
			}
			
			
			/// <summary>
			/// Only a boxed Frame is unboxed; anything else, including null, falls back to
			/// default(Frame).
			/// </summary>
			public static ActionLayer.Frame GetLuaRaw(IntPtr l, int index)
			{
				var retonly = LuaCommonMeta.LuaTransCommon.Instance.GetLua(l, index);
				if(retonly is ActionLayer.Frame)
				{
					return (ActionLayer.Frame)retonly;
				}
				return default(ActionLayer.Frame);
			}
#endregion
				
		}

    }
}
