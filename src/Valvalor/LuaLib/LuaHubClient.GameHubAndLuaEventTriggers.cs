/*
 * Exposes members of the game types FingerTest, GameHub, LuaEventTrigger, the
 * LuaEventTriggerPointer click, down and up triggers, and PlayerBuilder to Lua through static
 * native-callable wrappers. Each wrapper reads its arguments from fixed Lua stack positions, calls
 * the managed member, pushes any result, and returns how many values it pushed. Every wrapper
 * catches any exception, logs it through LuaHub.LogError and returns 0. The type hub constructors
 * and RegPrecompiledStatic swap existing dictionary entries for LuaMetaCallWithPrecompiled objects
 * that keep the original _Method and add a direct delegate, so a lookup by member name can use the
 * wrapper.
 */
#pragma warning disable

using Valvalor.LuaLib;

namespace Valvalor.LuaLib
{
	public static partial class LuaHubClient
	{
		#region Class Hubs

		public partial class TypeHubPrecompiled_FingerTest: LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{
			#region Methods

			/// <summary>
			/// Wrapper for FingerTest.AddBallEffect. The receiver sits at stack position 1 and the
			/// three effect objects at positions 2 to 4, in the order the managed method takes
			/// them. It returns 0 because the method pushes nothing back to Lua.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___mm_AddBallEffect(System.IntPtr l)
			{
				// Every wrapper follows this try shape, so a failed argument read or a throwing
				// member ends in the catch below and never reaches the return inside the try.
				try
				{
					global::FingerTest __owner;
					// The receiver is a project type, so it is read through LuaHubClient.GetLua,
					// while engine types such as UnityEngine.Object are read through
					// LuaHub.GetLua.
					LuaHubClient.GetLua(l, 1, out __owner);
					UnityEngine.Object poolEffect;
					LuaHub.GetLua(l, 2, out poolEffect);
					UnityEngine.Object ballEffect;
					LuaHub.GetLua(l, 3, out ballEffect);
					UnityEngine.Object ballPoolEffect;
					LuaHub.GetLua(l, 4, out ballPoolEffect);
					__owner.AddBallEffect(poolEffect, ballEffect, ballPoolEffect);
					return 0;
				}
				catch (System.Exception e)
				{
					// The exception is logged against the same state and the wrapper returns 0, so
					// the caller gets no values back and the exception does not pass through the
					// native call boundary into Lua.
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			/// <summary>
			/// Keeping the delegate in a static readonly field keeps it reachable for the life of
			/// the type, so a native caller that holds a pointer to it is not left with a collected
			/// delegate.
			/// </summary>
			static readonly LuaCoreLib.CFunction ___fm_AddBallEffect = new LuaCoreLib.CFunction(___mm_AddBallEffect);

			/// <summary>
			/// Reads the receiver at position 1, a Transform at 2 and an ActionLayer.Action at 3.
			/// The action is a project type, so it is also read through LuaHubClient.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___mm_OnTouchShootActivated(System.IntPtr l)
			{
				try
				{
					global::FingerTest __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					UnityEngine.Transform ballTransform;
					LuaHub.GetLua(l, 2, out ballTransform);
					ActionLayer.Action act;
					LuaHubClient.GetLua(l, 3, out act);
					__owner.OnTouchShootActivated(ballTransform, act);
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___fm_OnTouchShootActivated = new LuaCoreLib.CFunction(___mm_OnTouchShootActivated);

			/// <summary>
			/// Takes only the receiver and pushes the one value GetBallPosOnCanvas returns, which
			/// is why it returns 1 and not 0.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___mm_GetBallPosOnCanvas(System.IntPtr l)
			{
				try
				{
					global::FingerTest __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.GetBallPosOnCanvas();
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___fm_GetBallPosOnCanvas = new LuaCoreLib.CFunction(___mm_GetBallPosOnCanvas);

			/// <summary>
			/// Needs no argument beyond the receiver at position 1 and returns no value to Lua.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___mm_PlayShootBallEffect(System.IntPtr l)
			{
				try
				{
					global::FingerTest __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					__owner.PlayShootBallEffect();
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___fm_PlayShootBallEffect = new LuaCoreLib.CFunction(___mm_PlayShootBallEffect);

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___mm_InitBallEffect(System.IntPtr l)
			{
				try
				{
					global::FingerTest __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					__owner.InitBallEffect();
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___fm_InitBallEffect = new LuaCoreLib.CFunction(___mm_InitBallEffect);
			#endregion

			#region Fields/Properties

			/// <summary>
			/// Field getter for FingerTest.ball: reads the receiver at position 1, pushes the
			/// current Transform, and reports one result.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___gm_ball(System.IntPtr l)
			{
				try
				{
					global::FingerTest __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.ball;
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___gf_ball = new LuaCoreLib.CFunction(___gm_ball);

			/// <summary>
			/// Field setter for FingerTest.ball: the new Transform is taken from position 2, right
			/// after the receiver, and nothing is pushed back.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___sm_ball(System.IntPtr l)
			{
				try
				{
					global::FingerTest __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					UnityEngine.Transform ball;
					LuaHub.GetLua(l, 2, out ball);
					__owner.ball = ball;
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sf_ball = new LuaCoreLib.CFunction(___sm_ball);
			#endregion
		}

		/// <summary>
		/// Hub for GameHub. It adds direct delegates for three instance methods, for the getter and
		/// setter of two fields, and for two static methods.
		/// </summary>
		public class TypeHubPrecompiled_GameHub: LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{
			/// <summary>
			/// Chains to the Type overload with typeof(GameHub), so the base hub builds its tables
			/// for GameHub before the entries below are swapped.
			/// </summary>
			public TypeHubPrecompiled_GameHub(): this(typeof(global::GameHub))
			{
			}

			/// <summary>
			/// Each assignment reads the entry that the base constructor already put under that
			/// name and keeps its _Method. This only works if the base built an entry for every
			/// name used here, so a renamed or removed member needs its lines changed too.
			/// </summary>
			public TypeHubPrecompiled_GameHub(System.Type type): base(type)
			{
				_InstanceMethods["GetPlayerTransforms"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetPlayerTransforms"]._Method, _Precompiled = ___fm_GetPlayerTransforms };
				_InstanceMethods["GetPlayerTransform"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetPlayerTransform"]._Method, _Precompiled = ___fm_GetPlayerTransform };
				_InstanceMethods["GetGoalNear"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["GetGoalNear"]._Method, _Precompiled = ___fm_GetGoalNear };
				// The Index table holds field reads and the NewIndex table holds field writes,
				// matching Lua's __index and __newindex lookups. This is why each field gets both
				// a getter and a setter delegate.
				_InstanceFieldsIndex["fingerTest"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["fingerTest"]._Method, _Precompiled = ___gf_fingerTest };
				_InstanceFieldsNewIndex["fingerTest"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["fingerTest"]._Method, _Precompiled = ___sf_fingerTest };
				_InstanceFieldsIndex["manualOperateAthleteOnfieldId"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["manualOperateAthleteOnfieldId"]._Method, _Precompiled = ___gf_manualOperateAthleteOnfieldId };
				_InstanceFieldsNewIndex["manualOperateAthleteOnfieldId"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["manualOperateAthleteOnfieldId"]._Method, _Precompiled = ___sf_manualOperateAthleteOnfieldId };
			}

			/// <summary>
			/// Static members are registered here, not in the constructor, and the same rule of
			/// reusing the existing _Method applies to the _StaticMethods entries.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
				_StaticMethods["GetInstance"] = new LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["GetInstance"]._Method, _Precompiled = ___sfm_GetInstance };
				_StaticMethods["GetPlayerNameById"] = new LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["GetPlayerNameById"]._Method, _Precompiled = ___sfm_GetPlayerNameById };
			}

			#region Methods

			/// <summary>
			/// Pushes whatever GetPlayerTransforms returns as a single Lua value and reports one
			/// result.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___mm_GetPlayerTransforms(System.IntPtr l)
			{
				try
				{
					global::GameHub __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.GetPlayerTransforms();
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___fm_GetPlayerTransforms = new LuaCoreLib.CFunction(___mm_GetPlayerTransforms);

			/// <summary>
			/// Reads an int id from position 2 and pushes the one Transform result returned for it.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___mm_GetPlayerTransform(System.IntPtr l)
			{
				try
				{
					global::GameHub __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					int id;
					LuaHub.GetLua(l, 2, out id);
					var __ret = __owner.GetPlayerTransform(id);
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___fm_GetPlayerTransform = new LuaCoreLib.CFunction(___mm_GetPlayerTransform);

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___mm_GetGoalNear(System.IntPtr l)
			{
				// These locals are declared before the try and set to default, because the Vector2
				// is passed by ref below and must be definitely assigned first. Until the read
				// succeeds, position holds the zero vector (0, 0).
				global::GameHub __owner = default(global::GameHub);
				UnityEngine.Vector2 position = default(UnityEngine.Vector2);
				try
				{
					LuaHubClient.GetLua(l, 1, out __owner);
					// The ref overload writes the Vector2 from position 2 into the existing local
					// rather than using out.
					LuaHub.GetLua(l, 2, ref position);
					var __ret = __owner.GetGoalNear(position);
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___fm_GetGoalNear = new LuaCoreLib.CFunction(___mm_GetGoalNear);
			#endregion

			#region Fields/Properties

			/// <summary>
			/// Getter for GameHub.fingerTest. The value is a project type, so it is pushed through
			/// LuaHubClient.PushLua rather than LuaHub.PushLua.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___gm_fingerTest(System.IntPtr l)
			{
				try
				{
					global::GameHub __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.fingerTest;
					LuaHubClient.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___gf_fingerTest = new LuaCoreLib.CFunction(___gm_fingerTest);

			/// <summary>
			/// Setter for GameHub.fingerTest: position 2 is read as FingerTest through LuaHubClient
			/// and assigned straight to the field.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___sm_fingerTest(System.IntPtr l)
			{
				try
				{
					global::GameHub __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					global::FingerTest fingerTest;
					LuaHubClient.GetLua(l, 2, out fingerTest);
					__owner.fingerTest = fingerTest;
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sf_fingerTest = new LuaCoreLib.CFunction(___sm_fingerTest);

			/// <summary>
			/// Getter for the int field manualOperateAthleteOnfieldId. It is pushed through LuaHub
			/// as a plain number.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___gm_manualOperateAthleteOnfieldId(System.IntPtr l)
			{
				try
				{
					global::GameHub __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.manualOperateAthleteOnfieldId;
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___gf_manualOperateAthleteOnfieldId = new LuaCoreLib.CFunction(___gm_manualOperateAthleteOnfieldId);

			/// <summary>
			/// Setter for manualOperateAthleteOnfieldId: reads an int from position 2 and assigns
			/// it without any range check here.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___sm_manualOperateAthleteOnfieldId(System.IntPtr l)
			{
				try
				{
					global::GameHub __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					int manualOperateAthleteOnfieldId;
					LuaHub.GetLua(l, 2, out manualOperateAthleteOnfieldId);
					__owner.manualOperateAthleteOnfieldId = manualOperateAthleteOnfieldId;
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sf_manualOperateAthleteOnfieldId = new LuaCoreLib.CFunction(___sm_manualOperateAthleteOnfieldId);
			#endregion

			#region Static

			/// <summary>
			/// A static wrapper has no receiver, so it reads nothing from the stack. It pushes the
			/// GameHub returned by GetInstance through LuaHubClient because GameHub is a project
			/// type.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___smm_GetInstance(System.IntPtr l)
			{
				try
				{
					var __ret = global::GameHub.GetInstance();
					LuaHubClient.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sfm_GetInstance = new LuaCoreLib.CFunction(___smm_GetInstance);

			/// <summary>
			/// With no receiver, the first argument, id, is at position 1 rather than 2. The
			/// returned name is pushed as one value.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___smm_GetPlayerNameById(System.IntPtr l)
			{
				try
				{
					int id;
					LuaHub.GetLua(l, 1, out id);
					var __ret = global::GameHub.GetPlayerNameById(id);
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sfm_GetPlayerNameById = new LuaCoreLib.CFunction(___smm_GetPlayerNameById);
			#endregion
		}

		/// <summary>
		/// Hub for LuaEventTrigger, built on the EventTrigger hub. It adds getters and setters for
		/// three bool fields and no method delegates.
		/// </summary>
		public class TypeHubPrecompiled_LuaEventTrigger: LuaHub.TypeHubPrecompiled_UnityEngine_EventSystems_EventTrigger
		{
			public TypeHubPrecompiled_LuaEventTrigger(): this(typeof(global::LuaEventTrigger))
			{
			}

			/// <summary>
			/// Swaps the Index and NewIndex entries for TrigBeginDrag, TrigDrag and
			/// TrigInitializePotentialDrag, keeping the _Method of each.
			/// </summary>
			public TypeHubPrecompiled_LuaEventTrigger(System.Type type): base(type)
			{
				_InstanceFieldsIndex["TrigBeginDrag"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["TrigBeginDrag"]._Method, _Precompiled = ___gf_TrigBeginDrag };
				_InstanceFieldsNewIndex["TrigBeginDrag"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["TrigBeginDrag"]._Method, _Precompiled = ___sf_TrigBeginDrag };
				_InstanceFieldsIndex["TrigDrag"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["TrigDrag"]._Method, _Precompiled = ___gf_TrigDrag };
				_InstanceFieldsNewIndex["TrigDrag"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["TrigDrag"]._Method, _Precompiled = ___sf_TrigDrag };
				_InstanceFieldsIndex["TrigInitializePotentialDrag"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["TrigInitializePotentialDrag"]._Method, _Precompiled = ___gf_TrigInitializePotentialDrag };
				_InstanceFieldsNewIndex["TrigInitializePotentialDrag"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["TrigInitializePotentialDrag"]._Method, _Precompiled = ___sf_TrigInitializePotentialDrag };
			}

			/// <summary>
			/// Left empty, so the static entries built by the base stay as they are.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
			}

			#region Methods

			#endregion

			#region Fields/Properties

			/// <summary>
			/// Pushes the current TrigBeginDrag bool as one value.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___gm_TrigBeginDrag(System.IntPtr l)
			{
				try
				{
					global::LuaEventTrigger __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.TrigBeginDrag;
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___gf_TrigBeginDrag = new LuaCoreLib.CFunction(___gm_TrigBeginDrag);

			/// <summary>
			/// Reads a bool from position 2 into TrigBeginDrag. The next two field pairs repeat
			/// this getter and setter shape for TrigDrag and TrigInitializePotentialDrag.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___sm_TrigBeginDrag(System.IntPtr l)
			{
				try
				{
					global::LuaEventTrigger __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					bool TrigBeginDrag;
					LuaHub.GetLua(l, 2, out TrigBeginDrag);
					__owner.TrigBeginDrag = TrigBeginDrag;
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sf_TrigBeginDrag = new LuaCoreLib.CFunction(___sm_TrigBeginDrag);

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___gm_TrigDrag(System.IntPtr l)
			{
				try
				{
					global::LuaEventTrigger __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.TrigDrag;
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___gf_TrigDrag = new LuaCoreLib.CFunction(___gm_TrigDrag);

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___sm_TrigDrag(System.IntPtr l)
			{
				try
				{
					global::LuaEventTrigger __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					bool TrigDrag;
					LuaHub.GetLua(l, 2, out TrigDrag);
					__owner.TrigDrag = TrigDrag;
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sf_TrigDrag = new LuaCoreLib.CFunction(___sm_TrigDrag);

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___gm_TrigInitializePotentialDrag(System.IntPtr l)
			{
				try
				{
					global::LuaEventTrigger __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.TrigInitializePotentialDrag;
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___gf_TrigInitializePotentialDrag = new LuaCoreLib.CFunction(___gm_TrigInitializePotentialDrag);

			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___sm_TrigInitializePotentialDrag(System.IntPtr l)
			{
				try
				{
					global::LuaEventTrigger __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					bool TrigInitializePotentialDrag;
					LuaHub.GetLua(l, 2, out TrigInitializePotentialDrag);
					__owner.TrigInitializePotentialDrag = TrigInitializePotentialDrag;
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sf_TrigInitializePotentialDrag = new LuaCoreLib.CFunction(___sm_TrigInitializePotentialDrag);
			#endregion
		}

		/// <summary>
		/// Hub for LuaEventTriggerBase. Its constructor only forwards the type and it swaps no
		/// entries, so its subclasses start from the tables that the CapsUnityLuaBehavEx hub
		/// builds.
		/// </summary>
		public class TypeHubPrecompiled_LuaEventTriggerBase: LuaHub.TypeHubPrecompiled_CapsUnityLuaBehavEx
		{
			public TypeHubPrecompiled_LuaEventTriggerBase(): this(typeof(global::LuaEventTriggerBase))
			{
			}

			/// <summary>
			/// Passing type through lets the pointer trigger hubs below hand in their own concrete
			/// types, so the base tables describe the subclass and not LuaEventTriggerBase.
			/// </summary>
			public TypeHubPrecompiled_LuaEventTriggerBase(System.Type type): base(type)
			{
			}

			public override void RegPrecompiledStatic()
			{
			}

			#region Methods

			#endregion

			#region Fields/Properties

			#endregion
		}

		/// <summary>
		/// Hub for LuaEventTriggerPointerClick. Its only additions are a getter and a setter for
		/// enabled.
		/// </summary>
		public class TypeHubPrecompiled_LuaEventTriggerPointerClick: TypeHubPrecompiled_LuaEventTriggerBase
		{
			public TypeHubPrecompiled_LuaEventTriggerPointerClick(): this(typeof(global::LuaEventTriggerPointerClick))
			{
			}

			public TypeHubPrecompiled_LuaEventTriggerPointerClick(System.Type type): base(type)
			{
				// The delegates named here are the ones declared in this class. The Down and Up
				// hubs declare fields with the same names that belong to their own classes.
				_InstanceFieldsIndex["enabled"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["enabled"]._Method, _Precompiled = ___gf_enabled };
				_InstanceFieldsNewIndex["enabled"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["enabled"]._Method, _Precompiled = ___sf_enabled };
			}

			public override void RegPrecompiledStatic()
			{
			}

			#region Methods

			#endregion

			#region Fields/Properties

			/// <summary>
			/// Reads the receiver as LuaEventTriggerPointerClick, so this getter binds to that
			/// concrete type, and pushes enabled as one bool.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___gm_enabled(System.IntPtr l)
			{
				try
				{
					global::LuaEventTriggerPointerClick __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.enabled;
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___gf_enabled = new LuaCoreLib.CFunction(___gm_enabled);

			/// <summary>
			/// Reads a bool from position 2 and assigns it to enabled on the PointerClick receiver.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___sm_enabled(System.IntPtr l)
			{
				try
				{
					global::LuaEventTriggerPointerClick __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					bool enabled;
					LuaHub.GetLua(l, 2, out enabled);
					__owner.enabled = enabled;
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sf_enabled = new LuaCoreLib.CFunction(___sm_enabled);
			#endregion
		}

		/// <summary>
		/// Hub for LuaEventTriggerPointerDown, with the same enabled getter and setter shape as the
		/// click hub but bound to its own type.
		/// </summary>
		public class TypeHubPrecompiled_LuaEventTriggerPointerDown: TypeHubPrecompiled_LuaEventTriggerBase
		{
			public TypeHubPrecompiled_LuaEventTriggerPointerDown(): this(typeof(global::LuaEventTriggerPointerDown))
			{
			}

			public TypeHubPrecompiled_LuaEventTriggerPointerDown(System.Type type): base(type)
			{
				_InstanceFieldsIndex["enabled"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["enabled"]._Method, _Precompiled = ___gf_enabled };
				_InstanceFieldsNewIndex["enabled"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["enabled"]._Method, _Precompiled = ___sf_enabled };
			}

			public override void RegPrecompiledStatic()
			{
			}

			#region Methods

			#endregion

			#region Fields/Properties

			/// <summary>
			/// The receiver is read as LuaEventTriggerPointerDown, and enabled is pushed as one
			/// bool.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___gm_enabled(System.IntPtr l)
			{
				try
				{
					global::LuaEventTriggerPointerDown __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.enabled;
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___gf_enabled = new LuaCoreLib.CFunction(___gm_enabled);

			/// <summary>
			/// Assigns the bool from position 2 to enabled on the PointerDown receiver.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___sm_enabled(System.IntPtr l)
			{
				try
				{
					global::LuaEventTriggerPointerDown __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					bool enabled;
					LuaHub.GetLua(l, 2, out enabled);
					__owner.enabled = enabled;
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sf_enabled = new LuaCoreLib.CFunction(___sm_enabled);
			#endregion
		}

		/// <summary>
		/// Hub for LuaEventTriggerPointerUp. Its base is the same LuaEventTriggerBase hub, named
		/// here with the LuaHubClient qualifier.
		/// </summary>
		public class TypeHubPrecompiled_LuaEventTriggerPointerUp: LuaHubClient.TypeHubPrecompiled_LuaEventTriggerBase
		{
			public TypeHubPrecompiled_LuaEventTriggerPointerUp(): this(typeof(global::LuaEventTriggerPointerUp))
			{
			}

			public TypeHubPrecompiled_LuaEventTriggerPointerUp(System.Type type): base(type)
			{
				_InstanceFieldsIndex["enabled"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["enabled"]._Method, _Precompiled = ___gf_enabled };
				_InstanceFieldsNewIndex["enabled"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["enabled"]._Method, _Precompiled = ___sf_enabled };
			}

			public override void RegPrecompiledStatic()
			{
			}

			#region Methods

			#endregion

			#region Fields/Properties

			/// <summary>
			/// Reads the PointerUp receiver at position 1 and pushes its enabled value.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___gm_enabled(System.IntPtr l)
			{
				try
				{
					global::LuaEventTriggerPointerUp __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					var __ret = __owner.enabled;
					LuaHub.PushLua(l, __ret);
					return 1;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___gf_enabled = new LuaCoreLib.CFunction(___gm_enabled);

			/// <summary>
			/// Assigns the bool from position 2 to enabled on the PointerUp receiver and pushes
			/// nothing.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			static int ___sm_enabled(System.IntPtr l)
			{
				try
				{
					global::LuaEventTriggerPointerUp __owner;
					LuaHubClient.GetLua(l, 1, out __owner);
					bool enabled;
					LuaHub.GetLua(l, 2, out enabled);
					__owner.enabled = enabled;
					return 0;
				}
				catch (System.Exception e)
				{
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			static readonly LuaCoreLib.CFunction ___sf_enabled = new LuaCoreLib.CFunction(___sm_enabled);
			#endregion
		}

		public partial class TypeHubPrecompiled_PlayerBuilder: LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{
			/// <summary>
			/// Chains to the Type overload with typeof(PlayerBuilder), so the base builds the
			/// tables for PlayerBuilder before the swaps below.
			/// </summary>
			public TypeHubPrecompiled_PlayerBuilder(): this(typeof(global::PlayerBuilder))
			{
			}

			public TypeHubPrecompiled_PlayerBuilder(System.Type type): base(type)
			{
				// Swaps the entries for the instance methods Replace and ReplaceKitNewIllumin,
				// reusing each existing _Method.
				_InstanceMethods["Replace"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["Replace"]._Method, _Precompiled = ___fm_Replace };
				_InstanceMethods["ReplaceKitNewIllumin"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["ReplaceKitNewIllumin"]._Method, _Precompiled = ___fm_ReplaceKitNewIllumin };
				// Only the Index entry for gameObject is swapped, so assigning gameObject from Lua
				// still uses the NewIndex entry the base created, if there is one.
				_InstanceFieldsIndex["gameObject"] = new LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["gameObject"]._Method, _Precompiled = ___gf_gameObject };
			}

			/// <summary>
			/// Left empty, so PlayerBuilder keeps the static entries its base hub built.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
			}
		}
		#endregion
	}
}
