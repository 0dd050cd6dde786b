/*
 * Binds members of PlayerBuilder, ShadowManager, ShootLine3D, TrainFingerTest,
 * UIExt.VerticesRotate and UnityEngine.UI.GradientText to Lua through static functions of the
 * LuaCoreLib.CFunction shape. Each wrapper reads its receiver from Lua stack slot 1 and its
 * arguments from the following slots, then calls the C# member. It pushes a result if there is one
 * and returns how many values it pushed. Constructors replace name-keyed entries in the base hub's
 * instance tables with LuaMetaCallWithPrecompiled records that keep the entry's _Method and add
 * the wrapper as _Precompiled; RegPrecompiledStatic does the same for static methods. Any
 * exception is caught, passed to LuaHub.LogError, and answered with zero results.
 */
namespace Valvalor.LuaLib
{
	static public partial class LuaHubClient
	{
		public partial class TypeHubPrecompiled_PlayerBuilder : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{
			#region PlayerBuilder

			#region 方法
			/// <summary>
			/// Holding the delegate in a static readonly field keeps one instance reachable for as
			/// long as the type is loaded, so the pointer handed to native code is not collected;
			/// every wrapper below pairs a field with a method this way.
			/// </summary>
			private static readonly LuaCoreLib.CFunction ___fm_Replace = ___mm_Replace;
			/// <summary>
			/// The attribute lets AOT builds such as IL2CPP emit a native entry point for this
			/// static method, which native code needs in order to call back into it.
			/// </summary>
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___mm_Replace(System.IntPtr l) 
			{
				global::PlayerBuilder o;
				UnityEngine.GameObject a1;
				UnityEngine.Texture a2;
				UnityEngine.Texture a3;
				UnityEngine.GameObject a4;
				UnityEngine.Texture a5;
				// Value-type arguments read through ref must be definitely assigned first, hence
				// default here; all locals are declared outside try but used only inside it.
				UnityEngine.Color a6 = default(UnityEngine.Color);
				UnityEngine.Texture a7;
				UnityEngine.GameObject a8;
				float a9;
				UnityEngine.Texture a10;
				UnityEngine.Texture a11;
				bool a12;
				string a13;
				try {
					// The receiver comes from slot 1 through LuaHubClient.GetLua; argument aN
					// comes from slot N + 1 through LuaHub.GetLua, so a13 is read from slot 14.
					LuaHubClient.GetLua(l, 1, out o);
				
					LuaHub.GetLua(l, 2, out a1);
					LuaHub.GetLua(l, 3, out a2);
					LuaHub.GetLua(l, 4, out a3);
					LuaHub.GetLua(l, 5, out a4);
					LuaHub.GetLua(l, 6, out a5);
					// Color is filled in place through ref, unlike the reference-type and
					// primitive arguments, which are read with out.
					LuaHub.GetLua(l, 7, ref a6);
					LuaHub.GetLua(l, 8, out a7);
					LuaHub.GetLua(l, 9, out a8);
					LuaHub.GetLua(l, 10, out a9);
					LuaHub.GetLua(l, 11, out a10);
					LuaHub.GetLua(l, 12, out a11);
					LuaHub.GetLua(l, 13, out a12);
					LuaHub.GetLua(l, 14, out a13);
					o.Replace(a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13);
					// Returning 0 tells Lua the call produced no results, since Replace returns
					// nothing.
					return 0;
				} catch(System.Exception e) {
					// The exception is logged rather than rethrown so it never unwinds through the
					// native caller; the Lua side then receives no values, which reads as nil.
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			private static readonly LuaCoreLib.CFunction ___fm_ReplaceKitNewIllumin = ___mm_ReplaceKitNewIllumin;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___mm_ReplaceKitNewIllumin(System.IntPtr l) 
			{
				global::PlayerBuilder o;
				UnityEngine.Texture a1;
				UnityEngine.Texture a2;
				// The Vector4, Color, Vector3 and Vector2 arguments are all read by ref, so each
				// starts as default.
				UnityEngine.Vector4 a3 = default(UnityEngine.Vector4);
				UnityEngine.Texture a4;
				UnityEngine.Texture a5;
				UnityEngine.Color a6 = default(UnityEngine.Color);
				UnityEngine.Color a7 = default(UnityEngine.Color);
				UnityEngine.Color a8 = default(UnityEngine.Color);
				UnityEngine.Vector3 a9 = default(UnityEngine.Vector3);
				UnityEngine.Vector3 a10 = default(UnityEngine.Vector3);
				UnityEngine.Vector2 a11 = default(UnityEngine.Vector2);
				UnityEngine.Texture a12;
				string a13;
				try {
					LuaHubClient.GetLua(l, 1, out o);
				
					LuaHub.GetLua(l, 2, out a1);
					LuaHub.GetLua(l, 3, out a2);
					LuaHub.GetLua(l, 4, ref a3);
					LuaHub.GetLua(l, 5, out a4);
					LuaHub.GetLua(l, 6, out a5);
					LuaHub.GetLua(l, 7, ref a6);
					LuaHub.GetLua(l, 8, ref a7);
					LuaHub.GetLua(l, 9, ref a8);
					LuaHub.GetLua(l, 10, ref a9);
					LuaHub.GetLua(l, 11, ref a10);
					LuaHub.GetLua(l, 12, ref a11);
					LuaHub.GetLua(l, 13, out a12);
					LuaHub.GetLua(l, 14, out a13);
					// Slots are positional, so argument order must match ReplaceKitNewIllumin's
					// parameters exactly: the Texture in slot 2 becomes a1.
					o.ReplaceKitNewIllumin(a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13);
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			#endregion

			#region property
			#region gameObject
			private static readonly LuaCoreLib.CFunction ___gf_gameObject = ___gm_gameObject;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___gm_gameObject(System.IntPtr l) 
			{
				try {
					global::PlayerBuilder o;
					LuaHubClient.GetLua(l, 1, out o);
				
					// Getters push one value and return 1, so Lua receives gameObject as the
					// result of the field read.
					UnityEngine.GameObject v = o.gameObject;
					LuaHub.PushLua(l, v);
					return 1;
				} catch (System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}
			#endregion

			#endregion // property
			#endregion // PlayerBuilder
		}
		public partial class TypeHubPrecompiled_ShadowManager : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{

			/// <summary>
			/// The parameterless constructor binds the hub to ShadowManager; the second one lets a
			/// caller pass another type on to the base hub.
			/// </summary>
			public TypeHubPrecompiled_ShadowManager() : this(typeof(global::ShadowManager)) { }
			public TypeHubPrecompiled_ShadowManager(System.Type type) : base(type)
			{
				// Each entry is replaced, not added. _Method is copied from the entry stored under
				// the same name by the base constructor, which runs before this body, and
				// _Precompiled attaches the wrapper below.
				_InstanceMethods["Init"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["Init"]._Method, _Precompiled = ___fm_Init };
				_InstanceMethods["SetShadowIntensity"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["SetShadowIntensity"]._Method, _Precompiled = ___fm_SetShadowIntensity };
				// Index tables serve reads and NewIndex tables serve writes, so a field or
				// property gets one getter entry and one setter entry under the same name.
				_InstanceFieldsIndex["Camera"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["Camera"]._Method, _Precompiled = ___gf_Camera };
				_InstanceFieldsNewIndex["Camera"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["Camera"]._Method, _Precompiled = ___sf_Camera };
				// enabled also gets its own getter and setter entries here, alongside Camera.
				_InstanceFieldsIndex["enabled"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["enabled"]._Method, _Precompiled = ___gf_enabled };
				_InstanceFieldsNewIndex["enabled"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["enabled"]._Method, _Precompiled = ___sf_enabled };
			}

			/// <summary>
			/// No static members of ShadowManager are swapped, and this override does not call the
			/// base version.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
			}

			#region ShadowManager
			#region 方法
			private static readonly LuaCoreLib.CFunction ___fm_Init = ___mm_Init;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___mm_Init(System.IntPtr l) 
			{
				try {
					global::ShadowManager o;
					LuaHubClient.GetLua(l, 1, out o);
				
					string a1;
					LuaHub.GetLua(l, 2, out a1);
					bool a2;
					LuaHub.GetLua(l, 3, out a2);
					// Slot 2 supplies the string and slot 3 the bool for Init.
					o.Init(a1, a2);
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			private static readonly LuaCoreLib.CFunction ___fm_SetShadowIntensity = ___mm_SetShadowIntensity;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___mm_SetShadowIntensity(System.IntPtr l) 
			{
				try {
					global::ShadowManager o;
					LuaHubClient.GetLua(l, 1, out o);
				
					float a1;
					LuaHub.GetLua(l, 2, out a1);
					// One float is read from slot 2; nothing is pushed back.
					o.SetShadowIntensity(a1);
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			#endregion

			#region property
			#region Camera
			private static readonly LuaCoreLib.CFunction ___gf_Camera = ___gm_Camera;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___gm_Camera(System.IntPtr l) 
			{
				try {
					global::ShadowManager o;
					LuaHubClient.GetLua(l, 1, out o);
				
					// The value is read only after the receiver is fetched, so a failing receiver
					// lookup throws inside try and is logged.
					UnityEngine.Camera v = o.Camera;
					LuaHub.PushLua(l, v);
					return 1;
				} catch (System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			private static readonly LuaCoreLib.CFunction ___sf_Camera = ___sm_Camera;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___sm_Camera(System.IntPtr l) 
			{
				try {
					global::ShadowManager o;
					LuaHubClient.GetLua(l, 1, out o);
				
					UnityEngine.Camera v;
					// Setters read the new value from slot 2, assign it and return 0, since a Lua
					// assignment expects no results.
					LuaHub.GetLua(l, 2, out v);
					o.Camera = v;
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			#endregion

			#region enabled
			private static readonly LuaCoreLib.CFunction ___gf_enabled = ___gm_enabled;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___gm_enabled(System.IntPtr l) 
			{
				try {
					global::ShadowManager o;
					LuaHubClient.GetLua(l, 1, out o);
				
					bool v = o.enabled;
					LuaHub.PushLua(l, v);
					return 1;
				} catch (System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			private static readonly LuaCoreLib.CFunction ___sf_enabled = ___sm_enabled;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___sm_enabled(System.IntPtr l) 
			{
				try {
					global::ShadowManager o;
					LuaHubClient.GetLua(l, 1, out o);
				
					bool v;
					LuaHub.GetLua(l, 2, out v);
					o.enabled = v;
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			#endregion

			#endregion // property
			#endregion // ShadowManager
		}
		public partial class TypeHubPrecompiled_ShootLine3D : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{

			public TypeHubPrecompiled_ShootLine3D() : this(typeof(global::ShootLine3D)) { }
			/// <summary>
			/// This hub registers nothing per instance; ShootLine3D's binding here is static only.
			/// </summary>
			public TypeHubPrecompiled_ShootLine3D(System.Type type) : base(type)
			{
			}

			public override void RegPrecompiledStatic()
			{
				// The static-method table is patched first, then base.RegPrecompiledStatic runs
				// for the base hub's static members.
				_StaticMethods["CreateLineMesh"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _StaticMethods["CreateLineMesh"]._Method, _Precompiled = ___sfm_CreateLineMesh };
				base.RegPrecompiledStatic();
			}

			#region ShootLine3D
			#region 方法
			private static readonly LuaCoreLib.CFunction ___sfm_CreateLineMesh = ___smm_CreateLineMesh;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___smm_CreateLineMesh(System.IntPtr l) 
			{
				try {
					// A static call has no receiver, so arguments start at slot 1: a1 to a5 come
					// from slots 1 to 5, one lower than in the instance wrappers.
					UnityEngine.Transform a1;
					LuaHub.GetLua(l, 1, out a1);
					UnityEngine.Vector3[] a2;
					// Array arguments pass their type to GetLua explicitly as a generic argument.
					LuaHub.GetLua<UnityEngine.Vector3[]>(l, 2, out a2);
					int a3;
					LuaHub.GetLua(l, 3, out a3);
					UnityEngine.Color[] a4;
					LuaHub.GetLua<UnityEngine.Color[]>(l, 4, out a4);
					bool a5;
					LuaHub.GetLua(l, 5, out a5);
					global::ShootLine3D.CreateLineMesh(a1, a2, a3, a4, a5);
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			#endregion

			#endregion // ShootLine3D
		}
		public partial class TypeHubPrecompiled_TrainFingerTest : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{

			public TypeHubPrecompiled_TrainFingerTest() : this(typeof(global::TrainFingerTest)) { }
			public TypeHubPrecompiled_TrainFingerTest(System.Type type) : base(type)
			{
				// Only OnTrainTouchShootActivated and the ball field get fast paths for
				// TrainFingerTest.
				_InstanceMethods["OnTrainTouchShootActivated"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["OnTrainTouchShootActivated"]._Method, _Precompiled = ___fm_OnTrainTouchShootActivated };
				_InstanceFieldsIndex["ball"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["ball"]._Method, _Precompiled = ___gf_ball };
				_InstanceFieldsNewIndex["ball"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["ball"]._Method, _Precompiled = ___sf_ball };
			}

			public override void RegPrecompiledStatic()
			{
			}

			#region TrainFingerTest
			#region 方法
			private static readonly LuaCoreLib.CFunction ___fm_OnTrainTouchShootActivated = ___mm_OnTrainTouchShootActivated;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___mm_OnTrainTouchShootActivated(System.IntPtr l) 
			{
				try {
					global::TrainFingerTest o;
					LuaHubClient.GetLua(l, 1, out o);
				
					UnityEngine.Transform a1;
					LuaHub.GetLua(l, 2, out a1);
					// The Transform from slot 2 is the only argument.
					o.OnTrainTouchShootActivated(a1);
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			#endregion

			#region property
			#region ball
			private static readonly LuaCoreLib.CFunction ___gf_ball = ___gm_ball;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___gm_ball(System.IntPtr l) 
			{
				try {
					global::TrainFingerTest o;
					LuaHubClient.GetLua(l, 1, out o);
				
					UnityEngine.Transform v = o.ball;
					LuaHub.PushLua(l, v);
					return 1;
				} catch (System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			private static readonly LuaCoreLib.CFunction ___sf_ball = ___sm_ball;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___sm_ball(System.IntPtr l) 
			{
				try {
					global::TrainFingerTest o;
					LuaHubClient.GetLua(l, 1, out o);
				
					UnityEngine.Transform v;
					LuaHub.GetLua(l, 2, out v);
					// Assigning from Lua writes straight to the ball field of the component in
					// slot 1.
					o.ball = v;
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			#endregion

			#endregion // property
			#endregion // TrainFingerTest
		}
		public partial class TypeHubPrecompiled_UIExt_VerticesRotate : LuaHub.TypeHubPrecompiled_UnityEngine_UI_BaseMeshEffect
		{

			/// <summary>
			/// VerticesRotate's hub derives from the BaseMeshEffect hub rather than the
			/// MonoBehaviour one.
			/// </summary>
			public TypeHubPrecompiled_UIExt_VerticesRotate() : this(typeof(UIExt.VerticesRotate)) { }
			public TypeHubPrecompiled_UIExt_VerticesRotate(System.Type type) : base(type)
			{
				// progress is the only member given a fast path here, as a getter and setter pair.
				_InstanceFieldsIndex["progress"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["progress"]._Method, _Precompiled = ___gf_progress };
				_InstanceFieldsNewIndex["progress"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["progress"]._Method, _Precompiled = ___sf_progress };
			}

			public override void RegPrecompiledStatic()
			{
			}

			#region VerticesRotate

			#region property
			#region progress
			private static readonly LuaCoreLib.CFunction ___gf_progress = ___gm_progress;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___gm_progress(System.IntPtr l) 
			{
				try {
					UIExt.VerticesRotate o;
					LuaHubClient.GetLua(l, 1, out o);
				
					// progress is returned to Lua as a number through a single push.
					float v = o.progress;
					LuaHub.PushLua(l, v);
					return 1;
				} catch (System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			private static readonly LuaCoreLib.CFunction ___sf_progress = ___sm_progress;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___sm_progress(System.IntPtr l) 
			{
				try {
					UIExt.VerticesRotate o;
					LuaHubClient.GetLua(l, 1, out o);
				
					float v;
					LuaHub.GetLua(l, 2, out v);
					// The float from slot 2 becomes the new progress; any effect on the mesh
					// depends on VerticesRotate itself.
					o.progress = v;
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			#endregion

			#endregion // property
			#endregion // VerticesRotate
		}
		public partial class TypeHubPrecompiled_UnityEngine_UI_GradientText : LuaHub.TypeHubPrecompiled_UnityEngine_UI_BaseMeshEffect
		{

			public TypeHubPrecompiled_UnityEngine_UI_GradientText() : this(typeof(UnityEngine.UI.GradientText)) { }
			public TypeHubPrecompiled_UnityEngine_UI_GradientText(System.Type type) : base(type)
			{
				// ResetPointColors and AddPointColors are both instance methods, so each wrapper
				// reads the GradientText receiver from slot 1.
				_InstanceMethods["ResetPointColors"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["ResetPointColors"]._Method, _Precompiled = ___fm_ResetPointColors };
				_InstanceMethods["AddPointColors"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceMethods["AddPointColors"]._Method, _Precompiled = ___fm_AddPointColors };
			}

			public override void RegPrecompiledStatic()
			{
			}

			#region UnityEngine.UI.GradientText
			#region 方法
			private static readonly LuaCoreLib.CFunction ___fm_ResetPointColors = ___mm_ResetPointColors;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___mm_ResetPointColors(System.IntPtr l) 
			{
				try {
					UnityEngine.UI.GradientText o;
					LuaHubClient.GetLua(l, 1, out o);
				
					int a1;
					LuaHub.GetLua(l, 2, out a1);
					// The int from slot 2 is the only argument to ResetPointColors.
					o.ResetPointColors(a1);
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			private static readonly LuaCoreLib.CFunction ___fm_AddPointColors = ___mm_AddPointColors;
			[AOT.MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
			static int ___mm_AddPointColors(System.IntPtr l) 
			{
				// As in Replace, the locals sit outside try because the Color a2 must be assigned
				// default before GetLua fills it through ref.
				UnityEngine.UI.GradientText o;
				float a1;
				UnityEngine.Color a2 = default(UnityEngine.Color);
				try {
					LuaHubClient.GetLua(l, 1, out o);
				
					LuaHub.GetLua(l, 2, out a1);
					LuaHub.GetLua(l, 3, ref a2);
					// Slot 2 gives the float a1 and slot 3 the Color a2; the call returns nothing
					// to Lua.
					o.AddPointColors(a1, a2);
					return 0;
				} catch(System.Exception e) {
					LuaHub.LogError(l, e);
					return 0;
				}
			}

			#endregion

			#endregion // UnityEngine.UI.GradientText
		}
	}
}
