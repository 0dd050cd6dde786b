/*
 * Moves game values between C# and a Lua state, which is passed around as the native pointer l,
 * through paired PushLua and GetLua extension methods on IntPtr, one pair per exposed type.
 * ActionLayer value types go through per-type hub objects: pushing uses a hub instance held in a
 * static field, and reading calls the static GetLuaChecked of the hub class. Every other type here
 * pushes nil for a null reference or otherwise hands the object to LuaHub.PushLuaObject, and reads
 * back with GetLuaTableObjectChecked plus an as cast. The ActionLayer.Action hub also swaps its
 * field accessors for precompiled Lua callbacks. Those callbacks follow the Lua C function rule:
 * the arguments sit on the stack, with self at index 1 and any new value at 2, and the return
 * value counts the results pushed. Setters write the changed value back with SetDataRaw, and every
 * callback catches its own exceptions, logs them and returns 0.
 */
namespace Valvalor.LuaLib
{
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public static partial class LuaHubClient
    {
        /// <summary>
        /// The attribute makes Unity call this once at runtime startup, after the first scene
        /// loads; the body itself does nothing.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        public static void Init()
        {
        }
        
        /// <summary>
        /// One hub object per exposed type, created when LuaHubClient's static fields are
        /// initialized, so the PushLua wrappers below reuse one instance rather than building one
        /// per call. Creating a hub runs its constructor, which may register field accessors, as
        /// the ActionLayer.Action hub at the end of this class does.
        /// </summary>
        private static TypeHubPrecompiled_ActionLayer_Action ___tp_ActionLayer_Action = new TypeHubPrecompiled_ActionLayer_Action();
        private static TypeHubPrecompiled_ActionLayer_AthleteAction ___tp_ActionLayer_AthleteAction = new TypeHubPrecompiled_ActionLayer_AthleteAction();
        private static TypeHubPrecompiled_ActionLayer_BallOffset ___tp_ActionLayer_BallOffset = new TypeHubPrecompiled_ActionLayer_BallOffset();
        private static TypeHubPrecompiled_ActionLayer_BallShoot ___tp_ActionLayer_BallShoot = new TypeHubPrecompiled_ActionLayer_BallShoot();
        private static TypeHubPrecompiled_ActionLayer_CoreGameController ___tp_ActionLayer_CoreGameController = new TypeHubPrecompiled_ActionLayer_CoreGameController();
        private static TypeHubPrecompiled_ActionLayer_DataProvider ___tp_ActionLayer_DataProvider = new TypeHubPrecompiled_ActionLayer_DataProvider();
        private static TypeHubPrecompiled_ActionLayer_Frame ___tp_ActionLayer_Frame = new TypeHubPrecompiled_ActionLayer_Frame();
        private static TypeHubPrecompiled_ActionLayer_MatchInfo ___tp_ActionLayer_MatchInfo = new TypeHubPrecompiled_ActionLayer_MatchInfo();
        private static TypeHubPrecompiled_ActionLayer_MatchKeyFrame ___tp_ActionLayer_MatchKeyFrame = new TypeHubPrecompiled_ActionLayer_MatchKeyFrame();
        private static TypeHubPrecompiled_ActionLayer_ShootResult ___tp_ActionLayer_ShootResult = new TypeHubPrecompiled_ActionLayer_ShootResult();
        private static TypeHubPrecompiled_ActionLayer_TeamFrame ___tp_ActionLayer_TeamFrame = new TypeHubPrecompiled_ActionLayer_TeamFrame();
        private static TypeHubPrecompiled_AthleteLabels ___tp_AthleteLabels = new TypeHubPrecompiled_AthleteLabels();
        private static TypeHubPrecompiled_Constants ___tp_Constants = new TypeHubPrecompiled_Constants();
        private static TypeHubPrecompiled_EmulatorInput ___tp_EmulatorInput = new TypeHubPrecompiled_EmulatorInput();
        private static TypeHubPrecompiled_FingerTest ___tp_FingerTest = new TypeHubPrecompiled_FingerTest();
        private static TypeHubPrecompiled_GameHub ___tp_GameHub = new TypeHubPrecompiled_GameHub();
        private static TypeHubPrecompiled_LuaEventTrigger ___tp_LuaEventTrigger = new TypeHubPrecompiled_LuaEventTrigger();
        private static TypeHubPrecompiled_LuaEventTriggerBase ___tp_LuaEventTriggerBase = new TypeHubPrecompiled_LuaEventTriggerBase();
        private static TypeHubPrecompiled_LuaEventTriggerPointerClick ___tp_LuaEventTriggerPointerClick = new TypeHubPrecompiled_LuaEventTriggerPointerClick();
        private static TypeHubPrecompiled_LuaEventTriggerPointerDown ___tp_LuaEventTriggerPointerDown = new TypeHubPrecompiled_LuaEventTriggerPointerDown();
        private static TypeHubPrecompiled_LuaEventTriggerPointerUp ___tp_LuaEventTriggerPointerUp = new TypeHubPrecompiled_LuaEventTriggerPointerUp();
        private static TypeHubPrecompiled_PlayerBuilder ___tp_PlayerBuilder = new TypeHubPrecompiled_PlayerBuilder();
        private static TypeHubPrecompiled_ShadowManager ___tp_ShadowManager = new TypeHubPrecompiled_ShadowManager();
        private static TypeHubPrecompiled_ShootLine3D ___tp_ShootLine3D = new TypeHubPrecompiled_ShootLine3D();
        private static TypeHubPrecompiled_TrainFingerTest ___tp_TrainFingerTest = new TypeHubPrecompiled_TrainFingerTest();
        private static TypeHubPrecompiled_UIExt_VerticesRotate ___tp_UIExt_VerticesRotate = new TypeHubPrecompiled_UIExt_VerticesRotate();
        private static TypeHubPrecompiled_UnityEngine_UI_GradientText ___tp_UnityEngine_UI_GradientText = new TypeHubPrecompiled_UnityEngine_UI_GradientText();

        /// <summary>
        /// Extension method, so callers can write l.PushLua(value). Overload resolution picks this
        /// one from the static type ActionLayer.Action, and the push is delegated to the shared hub
        /// instance. ___mm_ctor relies on it to return a new Action to Lua.
        /// </summary>
        public static void PushLua(this IntPtr l, ActionLayer.Action val)
        {
            ___tp_ActionLayer_Action.PushLua(l, val);
        }

        /// <summary>
        /// Reads the Lua value at index into val through the static GetLuaChecked of the Action hub
        /// class. Because the result is an out parameter, callers such as the setter callbacks can
        /// write GetLua(l, 2, out SomeType v) and let the declared type of v choose the reader.
        /// </summary>
        public static void GetLua(this IntPtr l, int index, out ActionLayer.Action val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_Action.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.AthleteAction val)
        {
            ___tp_ActionLayer_AthleteAction.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.AthleteAction val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction.GetLuaChecked(l, index);
        }

        /// <summary>
        /// A nested type such as AthleteAction.ActionType has its hub instance stored as a static
        /// field of the enclosing type's hub class. Both directions therefore go through
        /// TypeHubPrecompiled_ActionLayer_AthleteAction to reach it.
        /// </summary>
        public static void PushLua(this IntPtr l, ActionLayer.AthleteAction.ActionType val)
        {
            LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction.___tp_ActionLayer_AthleteAction_ActionType.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.AthleteAction.ActionType val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction.___tp_ActionLayer_AthleteAction_ActionType.GetLuaChecked(l, index);
        }

        /// <summary>
        /// Dribble is pushed through the instance field on the AthleteAction hub class but read
        /// through the separate TypeHubPrecompiled_ActionLayer_AthleteAction_Dribble class. For a
        /// Dribble to round-trip through Lua, both paths must use the same representation.
        /// </summary>
        public static void PushLua(this IntPtr l, ActionLayer.AthleteAction.Dribble val)
        {
            LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction.___tp_ActionLayer_AthleteAction_Dribble.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.AthleteAction.Dribble val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction_Dribble.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.AthleteAction.Pass val)
        {
            LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction.___tp_ActionLayer_AthleteAction_Pass.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.AthleteAction.Pass val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction_Pass.GetLuaChecked(l, index);
        }

        /// <summary>
        /// PassType sits two levels deep, and its hub is reached from the Pass hub class by that
        /// class's own name, not through the AthleteAction hub class.
        /// </summary>
        public static void PushLua(this IntPtr l, ActionLayer.AthleteAction.Pass.PassType val)
        {
            LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction_Pass.___tp_ActionLayer_AthleteAction_Pass_PassType.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.AthleteAction.Pass.PassType val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction_Pass.___tp_ActionLayer_AthleteAction_Pass_PassType.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.AthleteAction.PostShoot val)
        {
            LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction.___tp_ActionLayer_AthleteAction_PostShoot.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.AthleteAction.PostShoot val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction_PostShoot.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.AthleteAction.Save val)
        {
            LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction.___tp_ActionLayer_AthleteAction_Save.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.AthleteAction.Save val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction_Save.GetLuaChecked(l, index);
        }

        /// <summary>
        /// SaveIKGoal follows the same nesting as PassType: its hub hangs off the Save hub class.
        /// </summary>
        public static void PushLua(this IntPtr l, ActionLayer.AthleteAction.Save.SaveIKGoal val)
        {
            LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction_Save.___tp_ActionLayer_AthleteAction_Save_SaveIKGoal.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.AthleteAction.Save.SaveIKGoal val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction_Save.___tp_ActionLayer_AthleteAction_Save_SaveIKGoal.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.AthleteAction.Shoot val)
        {
            LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction.___tp_ActionLayer_AthleteAction_Shoot.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.AthleteAction.Shoot val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_AthleteAction_Shoot.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.BallOffset val)
        {
            ___tp_ActionLayer_BallOffset.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.BallOffset val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_BallOffset.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.BallShoot val)
        {
            ___tp_ActionLayer_BallShoot.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.BallShoot val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_BallShoot.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.Frame val)
        {
            ___tp_ActionLayer_Frame.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.Frame val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_Frame.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.MatchInfo val)
        {
            ___tp_ActionLayer_MatchInfo.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.MatchInfo val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_MatchInfo.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.MatchKeyFrame val)
        {
            ___tp_ActionLayer_MatchKeyFrame.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.MatchKeyFrame val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_MatchKeyFrame.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.ShootResult val)
        {
            ___tp_ActionLayer_ShootResult.PushLua(l, val);
        }

        /// <summary>
        /// This overload reads through the hub instance field rather than through the hub class
        /// name used by the other ActionLayer reads, but the value lands in val the same way.
        /// </summary>
        public static void GetLua(this IntPtr l, int index, out ActionLayer.ShootResult val)
        {
            val = ___tp_ActionLayer_ShootResult.GetLuaChecked(l, index);
        }

        public static void PushLua(this IntPtr l, ActionLayer.TeamFrame val)
        {
            ___tp_ActionLayer_TeamFrame.PushLua(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ActionLayer.TeamFrame val)
        {
            val = LuaHubClient.TypeHubPrecompiled_ActionLayer_TeamFrame.GetLuaChecked(l, index);
        }

        /// <summary>
        /// A null reference becomes Lua nil, and anything else goes to LuaHub.PushLuaObject.
        /// ReferenceEquals ignores any overloaded == on the type (UnityEngine.Object overloads it),
        /// so only a real null reference takes the nil branch.
        /// </summary>
        public static void PushLua(this IntPtr l, AthleteLabels val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        /// <summary>
        /// GetLuaTableObjectChecked returns the object behind the Lua value at index. The as cast
        /// yields null instead of throwing when that object is not an AthleteLabels, so callers
        /// must check val for null.
        /// </summary>
        public static void GetLua(this IntPtr l, int index, out AthleteLabels val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as AthleteLabels;
        }

        /// <summary>
        /// Same null-to-nil rule as the AthleteLabels overload; the object-backed overloads below
        /// all share this shape.
        /// </summary>
        public static void PushLua(this IntPtr l, EmulatorInput val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        /// <summary>
        /// A Lua value that wraps some other object type leaves val null rather than raising.
        /// </summary>
        public static void GetLua(this IntPtr l, int index, out EmulatorInput val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as EmulatorInput;
        }

        public static void PushLua(this IntPtr l, FingerTest val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out FingerTest val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as FingerTest;
        }

        public static void PushLua(this IntPtr l, GameHub val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out GameHub val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as GameHub;
        }

        public static void PushLua(this IntPtr l, LuaEventTrigger val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out LuaEventTrigger val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as LuaEventTrigger;
        }

        /// <summary>
        /// There are overloads for LuaEventTriggerBase and for each LuaEventTrigger type, and C#
        /// picks the most specific one for the argument's static type. They all end in the same
        /// PushLuaObject call.
        /// </summary>
        public static void PushLua(this IntPtr l, LuaEventTriggerBase val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out LuaEventTriggerBase val)
        {
            // The as cast succeeds for any object whose runtime type is LuaEventTriggerBase or
            // derives from it, so this reader is wider than the per-trigger readers around it.
            val = LuaHub.GetLuaTableObjectChecked(l, index) as LuaEventTriggerBase;
        }

        public static void PushLua(this IntPtr l, LuaEventTriggerPointerClick val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out LuaEventTriggerPointerClick val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as LuaEventTriggerPointerClick;
        }

        public static void PushLua(this IntPtr l, LuaEventTriggerPointerDown val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out LuaEventTriggerPointerDown val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as LuaEventTriggerPointerDown;
        }

        public static void PushLua(this IntPtr l, LuaEventTriggerPointerUp val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out LuaEventTriggerPointerUp val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as LuaEventTriggerPointerUp;
        }

        /// <summary>
        /// PlayerBuilder and the overloads after it repeat the nil-or-PushLuaObject pattern, each
        /// with its own static type so the right overload is chosen at compile time.
        /// </summary>
        public static void PushLua(this IntPtr l, PlayerBuilder val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out PlayerBuilder val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as PlayerBuilder;
        }

        public static void PushLua(this IntPtr l, ShadowManager val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ShadowManager val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as ShadowManager;
        }

        public static void PushLua(this IntPtr l, ShootLine3D val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out ShootLine3D val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as ShootLine3D;
        }

        public static void PushLua(this IntPtr l, TrainFingerTest val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out TrainFingerTest val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as TrainFingerTest;
        }

        public static void PushLua(this IntPtr l, UIExt.VerticesRotate val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        public static void GetLua(this IntPtr l, int index, out UIExt.VerticesRotate val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as UIExt.VerticesRotate;
        }

        /// <summary>
        /// The name is fully qualified, but the using UnityEngine.UI directive at the top would
        /// resolve it the same way.
        /// </summary>
        public static void PushLua(this IntPtr l, UnityEngine.UI.GradientText val)
        {
            if (object.ReferenceEquals(val, null))
                LuaCoreLib.pushnil(l);
            else
                LuaHub.PushLuaObject(l, val);
        }

        /// <summary>
        /// This is the last object-backed reader and matches the others: the object comes from
        /// GetLuaTableObjectChecked, and any type mismatch gives null.
        /// </summary>
        public static void GetLua(this IntPtr l, int index, out UnityEngine.UI.GradientText val)
        {
            val = LuaHub.GetLuaTableObjectChecked(l, index) as UnityEngine.UI.GradientText;
        }

        public partial class TypeHubPrecompiled_ActionLayer_Action : LuaTypeHub.TypeHubValueTypePrecompiled<ActionLayer.Action>
        {
            /// <summary>
            /// The base hub constructor runs before this body and must have filled
            /// _InstanceFieldsIndex and _InstanceFieldsNewIndex, because each line reads the entry
            /// already stored under a field name. That entry is replaced with a
            /// LuaMetaCallWithPrecompiled that keeps the same _Method and adds a precompiled
            /// callback. Index entries get the ___gf_ getters and NewIndex entries the ___sf_
            /// setters, once for each of the seven fields.
            /// </summary>
            public TypeHubPrecompiled_ActionLayer_Action()
            {
                if (LuaHub.LuaHubC.Ready)
                {
                }

                // The read side and the write side of athleteAction are rebound separately, so a
                // field can only gain a precompiled getter and setter when it has an entry in both
                // tables.
                _InstanceFieldsIndex["athleteAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["athleteAction"]._Method, _Precompiled = ___gf_athleteAction };
                _InstanceFieldsNewIndex["athleteAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["athleteAction"]._Method, _Precompiled = ___sf_athleteAction };
                _InstanceFieldsIndex["actionStartFrame"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["actionStartFrame"]._Method, _Precompiled = ___gf_actionStartFrame };
                _InstanceFieldsNewIndex["actionStartFrame"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["actionStartFrame"]._Method, _Precompiled = ___sf_actionStartFrame };
                _InstanceFieldsIndex["isStartOnNormalPlayOn"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["isStartOnNormalPlayOn"]._Method, _Precompiled = ___gf_isStartOnNormalPlayOn };
                _InstanceFieldsNewIndex["isStartOnNormalPlayOn"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["isStartOnNormalPlayOn"]._Method, _Precompiled = ___sf_isStartOnNormalPlayOn };
                _InstanceFieldsIndex["isWithBallAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["isWithBallAction"]._Method, _Precompiled = ___gf_isWithBallAction };
                _InstanceFieldsNewIndex["isWithBallAction"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["isWithBallAction"]._Method, _Precompiled = ___sf_isWithBallAction };
                _InstanceFieldsIndex["nameHash"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["nameHash"]._Method, _Precompiled = ___gf_nameHash };
                _InstanceFieldsNewIndex["nameHash"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["nameHash"]._Method, _Precompiled = ___sf_nameHash };
                // The two ball offset fields get the same get/set rebinding as the fields above;
                // adding a field means adding a pair of lines like these.
                _InstanceFieldsIndex["firstBallOffset"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["firstBallOffset"]._Method, _Precompiled = ___gf_firstBallOffset };
                _InstanceFieldsNewIndex["firstBallOffset"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["firstBallOffset"]._Method, _Precompiled = ___sf_firstBallOffset };
                _InstanceFieldsIndex["lastBallOffset"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsIndex["lastBallOffset"]._Method, _Precompiled = ___gf_lastBallOffset };
                _InstanceFieldsNewIndex["lastBallOffset"] = new LuaTypeHub.TypeHubBase.LuaMetaCallWithPrecompiled() { _Method = _InstanceFieldsNewIndex["lastBallOffset"]._Method, _Precompiled = ___sf_lastBallOffset };
            }

            /// <summary>
            /// Attaches ___fm_ctor as the precompiled callback of the _Ctor entry. Only
            /// _Precompiled is assigned, so anything else the base stored in _Ctor stays as it was.
            /// </summary>
            public override void RegPrecompiledStatic()
            {
                _Ctor._Precompiled = ___fm_ctor;
            }

            /// <summary>
            /// Lua-callable constructor that ignores its arguments and pushes
            /// default(ActionLayer.Action) through the LuaHubClient overload. The
            /// MonoPInvokeCallback attribute marks it as a native callback, so ahead-of-time builds
            /// such as IL2CPP can hand it to the Lua runtime.
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___mm_ctor(IntPtr l)
            {
                try
                {
                    var val = default(ActionLayer.Action);
                    LuaHubClient.PushLua(l, val);
                    // Under the Lua C function rule, 1 means one result, the new Action, is left
                    // on the stack for the caller.
                    return 1;
                }
                catch (Exception ex)
                {
                    // The exception is logged against state l and 0 results are reported, so the
                    // managed exception does not propagate into the native Lua frames that called
                    // this callback.
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }

            /// <summary>
            /// Getter callback: index 1 holds the Action being read. Its athleteAction is pushed
            /// through the LuaHubClient overload for ActionLayer.AthleteAction, leaving one result.
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_athleteAction(IntPtr l)
            {
                try
                {
                    var val = GetLuaChecked(l, 1);
                    var val1 = val.athleteAction;
                    LuaHubClient.PushLua(l, val1);
                    return 1;
                }
                catch (Exception ex)
                {
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }

            /// <summary>
            /// Setter callback: index 1 holds the Action and index 2 the new AthleteAction, which
            /// is read through the out overload matching the field's type.
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_athleteAction(IntPtr l)
            {
                try
                {
                    var val = GetLuaChecked(l, 1);
                    LuaHubClient.GetLua(l, 2, out ActionLayer.AthleteAction val1);
                    val.athleteAction = val1;
                    // The field is changed on val, the local value returned by GetLuaChecked.
                    // SetDataRaw stores val back at index 1 so the change reaches the value Lua
                    // holds; without this step the assignment would stay in the local.
                    SetDataRaw(l, 1, val);
                    // A field write gives Lua no results, so 0 is returned on success as well as
                    // on failure.
                    return 0;
                }
                catch (Exception ex)
                {
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }

            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_actionStartFrame(IntPtr l)
            {
                try
                {
                    var val = GetLuaChecked(l, 1);
                    var val1 = val.actionStartFrame;
                    LuaHubClient.PushLua(l, val1);
                    return 1;
                }
                catch (Exception ex)
                {
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }

            /// <summary>
            /// Same setter shape, with the new value read as ActionLayer.Frame. The write-back
            /// through SetDataRaw is needed here too.
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_actionStartFrame(IntPtr l)
            {
                try
                {
                    var val = GetLuaChecked(l, 1);
                    LuaHubClient.GetLua(l, 2, out ActionLayer.Frame val1);
                    val.actionStartFrame = val1;
                    SetDataRaw(l, 1, val);
                    return 0;
                }
                catch (Exception ex)
                {
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }

            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_isStartOnNormalPlayOn(IntPtr l)
            {
                try
                {
                    var val = GetLuaChecked(l, 1);
                    var val1 = val.isStartOnNormalPlayOn;
                    // A bool goes through LuaHub.PushLua, while game types such as AthleteAction
                    // and Frame use the LuaHubClient overloads.
                    LuaHub.PushLua(l, val1);
                    return 1;
                }
                catch (Exception ex)
                {
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }

            /// <summary>
            /// Say Lua assigns true to isStartOnNormalPlayOn. The stack holds the Action at 1 and
            /// true at 2, so val1 becomes true, val is updated and written back at index 1, and 0
            /// is returned.
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_isStartOnNormalPlayOn(IntPtr l)
            {
                try
                {
                    var val = GetLuaChecked(l, 1);
                    LuaHub.GetLua(l, 2, out bool val1);
                    val.isStartOnNormalPlayOn = val1;
                    SetDataRaw(l, 1, val);
                    return 0;
                }
                catch (Exception ex)
                {
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }

            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_isWithBallAction(IntPtr l)
            {
                try
                {
                    var val = GetLuaChecked(l, 1);
                    var val1 = val.isWithBallAction;
                    LuaHub.PushLua(l, val1);
                    return 1;
                }
                catch (Exception ex)
                {
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }

            /// <summary>
            /// Same as the isStartOnNormalPlayOn setter, applied to isWithBallAction; the bool is
            /// read through LuaHub.GetLua.
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___sm_isWithBallAction(IntPtr l)
            {
                try
                {
                    var val = GetLuaChecked(l, 1);
                    LuaHub.GetLua(l, 2, out bool val1);
                    val.isWithBallAction = val1;
                    SetDataRaw(l, 1, val);
                    return 0;
                }
                catch (Exception ex)
                {
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }

            /// <summary>
            /// nameHash is pushed with LuaHub.PushLua, and the overload is chosen by the field's
            /// declared type. If reading index 1 or pushing fails, the error is logged and no
            /// result is returned.
            /// </summary>
            [AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
            private static int ___gm_nameHash(IntPtr l)
            {
                try
                {
                    var val = GetLuaChecked(l, 1);
                    var val1 = val.nameHash;
                    LuaHub.PushLua(l, val1);
                    return 1;
                }
                catch (Exception ex)
                {
                    LuaHub.LogError(l, ex);
                    return 0;
                }
            }
        }
    }
}
