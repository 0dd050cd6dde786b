/*
 * Builds and at once discards one instance of each of more than a hundred closed FuncLuaWrapper
 * and ActionLuaWrapper types from Valvalor.LuaLib.CapsLuaDelegateGenerator, all inside the private
 * static method Entry. Nothing is stored or returned, so running Entry has no effect beyond what
 * those constructors do themselves. Each line names one exact list of type arguments. The lists
 * cover reflection, string, networking and certificate types, Unity and UI types, gesture, JSON
 * and tweening types, and plain numbers and vectors. Several element types recur in fixed groups
 * of shapes, which are described where each group starts.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace Valvalor.LuaWrap.DelWrapperAOT
{
    /// <summary>
    /// Holds no state; its only member is Entry.
    /// </summary>
    public class DelWrapperAOTEntry
    {
        /// <summary>
        /// Takes no parameters and returns nothing, and every statement is a bare constructor call
        /// whose object is dropped at once.
        /// </summary>
        static void Entry()
        {
            // Reflection inputs come first: a Boolean listed with a Type or a MemberInfo plus an
            // Object, then a Boolean with a String, then an Int32 with two Strings.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Type, Object>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Reflection.MemberInfo, Object>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, String>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, String, String>();
            // Two three-argument Action wrappers: the first over three Int32 values, the second
            // over two Int32 values and a String.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Int32, System.Int32, System.Int32>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Int32, System.Int32, System.String>();
            // A Boolean listed with an Assembly, then a Boolean with a lone Object, then an Int32
            // with two Objects.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Reflection.Assembly>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, Object>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, Object, Object>();
            // Networking and certificate types follow: a Boolean with an X509Certificate and an
            // Int32 array, an IPEndPoint with a ServicePoint, an IPEndPoint and an Int32, and an
            // AuthenticationSchemes with an HttpListenerRequest.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Security.Cryptography.X509Certificates.X509Certificate, System.Int32[]>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Net.IPEndPoint, System.Net.ServicePoint, System.Net.IPEndPoint, System.Int32>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Net.AuthenticationSchemes, System.Net.HttpListenerRequest>();
            // An Action over an Int32 and a WebHeaderCollection, then a Boolean listed with an
            // Object, an X509Certificate, an X509Chain and SslPolicyErrors.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Int32, System.Net.WebHeaderCollection>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, Object, System.Security.Cryptography.X509Certificates.X509Certificate, System.Security.Cryptography.X509Certificates.X509Chain, System.Net.Security.SslPolicyErrors>();
            // From here, several element types come as a fixed trio: a Boolean with one value, an
            // Action of that value, and an Int32 with two of them. Int32 is the first trio, and
            // KeyValuePair of two Strings, RaycastResult and the UI vertex, char and line infos
            // follow.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Int32>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Int32>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, System.Int32, System.Int32>();
            // Component gets only the Boolean form and the two-argument Int32 form, with no Action
            // wrapper; Selectable, UnityEngine.Object and the gesture types below share this pair
            // layout.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, UnityEngine.Component>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, UnityEngine.Component, UnityEngine.Component>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Collections.Generic.KeyValuePair<String, String>>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Collections.Generic.KeyValuePair<String, String>>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, System.Collections.Generic.KeyValuePair<String, String>, System.Collections.Generic.KeyValuePair<String, String>>();
            // An Int32 listed with a String array and an Int32, which stands apart from the trios
            // around it.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, String[], System.Int32>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, UnityEngine.EventSystems.RaycastResult>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.EventSystems.RaycastResult>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, UnityEngine.EventSystems.RaycastResult, UnityEngine.EventSystems.RaycastResult>();
            // Color appears here as a lone Action; its Func wrapper comes later, among the
            // single-type value wrappers.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.Color>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, UnityEngine.UI.Selectable>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, UnityEngine.UI.Selectable, UnityEngine.UI.Selectable>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, UnityEngine.UIVertex>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.UIVertex>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, UnityEngine.UIVertex, UnityEngine.UIVertex>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, UnityEngine.UICharInfo>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.UICharInfo>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, UnityEngine.UICharInfo, UnityEngine.UICharInfo>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, UnityEngine.UILineInfo>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.UILineInfo>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, UnityEngine.UILineInfo, UnityEngine.UILineInfo>();
            // Lone Action wrappers over Single, Vector2 and Boolean; the Vector2 one matches the
            // parameter type of HandlerVector2 in CapsUnityLuaBehavUnityEvent.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Single>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.Vector2>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Boolean>();
            // A Single listed with an ILayoutElement, then a Boolean with two Int64 values.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Single, UnityEngine.UI.ILayoutElement>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Int64, System.Int64>();
            // Holds the same two types as the predicate DoOrdered takes,
            // Func<CapsUnityLuaBehavOrdered, bool>, with the Boolean listed first.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, CapsUnityLuaBehavOrdered>();
            // Boolean gets the Boolean-with-one and Int32-with-two forms, since its Action was
            // listed earlier, and Double then gets the full trio.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Boolean>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, System.Boolean, System.Boolean>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Double>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Double>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, System.Double, System.Double>();
            // UnityEngine.Object gets the pair layout, and AnimationClipAttribute and BlendTree
            // each get the full trio.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, UnityEngine.Object>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, UnityEngine.Object, UnityEngine.Object>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, AnimationClipAttribute>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<AnimationClipAttribute>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, AnimationClipAttribute, AnimationClipAttribute>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, BlendTree>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<BlendTree>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, BlendTree, BlendTree>();
            // A Func wrapper that lists a Boolean alone, with no further types.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean>();
            // Nine gesture types follow, starting with GestureRecognizer. Each comes as a pair, a
            // Boolean-with-one form and an Int32-with-two form, with no Action.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, GestureRecognizer>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, GestureRecognizer, GestureRecognizer>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, DragGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, DragGesture, DragGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, LongPressGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, LongPressGesture, LongPressGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, PinchGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, PinchGesture, PinchGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, PointCloudGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, PointCloudGesture, PointCloudGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, PointCloudGestureTemplate>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, PointCloudGestureTemplate, PointCloudGestureTemplate>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, SwipeGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, SwipeGesture, SwipeGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, TapGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, TapGesture, TapGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, TwistGesture>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, TwistGesture, TwistGesture>();
            // JSONObject gets the same pair, followed by a Func wrapper over five Singles.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, JSONObject>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, JSONObject, JSONObject>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Single, System.Single, System.Single, System.Single, System.Single>();
            // Single-type wrappers over value types, mostly as a Func and Action pair per type.
            // Single, Double, Int32, Vector2 and Color get only the Func form here, because their
            // Action forms were listed earlier.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<UnityEngine.Quaternion>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.Quaternion>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Single>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Double>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.UInt32>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.UInt32>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int64>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Int64>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.UInt64>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.UInt64>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<UnityEngine.Vector2>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<UnityEngine.Vector3>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.Vector3>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<UnityEngine.Vector4>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.Vector4>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<UnityEngine.Color>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<UnityEngine.Rect>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<UnityEngine.Rect>();
            // DG.Tweening types: Tween gets the pair layout, and Color2 gets a lone Func and a
            // lone Action.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, DG.Tweening.Tween>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, DG.Tweening.Tween, DG.Tweening.Tween>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<DG.Tweening.Color2>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<DG.Tweening.Color2>();
            // BitArray gets the pair layout, followed by a Boolean listed with a String and an
            // Int32.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Collections.BitArray>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, System.Collections.BitArray, System.Collections.BitArray>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.String, System.Int32>();
            // A KeyValuePair of a Predicate over Object and a Func from Object to BaseDynamic gets
            // the full trio, with the whole nested type repeated in each argument slot.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.Collections.Generic.KeyValuePair<System.Predicate<Object>, System.Func<Object, Valvalor.Dynamic.BaseDynamic>>>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<System.Collections.Generic.KeyValuePair<System.Predicate<Object>, System.Func<Object, Valvalor.Dynamic.BaseDynamic>>>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Int32, System.Collections.Generic.KeyValuePair<System.Predicate<Object>, System.Func<Object, Valvalor.Dynamic.BaseDynamic>>, System.Collections.Generic.KeyValuePair<System.Predicate<Object>, System.Func<Object, Valvalor.Dynamic.BaseDynamic>>>();
            // The last group: a MethodInfo listed with a Type, a String, two Booleans and a Type
            // array; an IntPtr with an IntPtr; a Boolean with a String and an Object; and an
            // Action over an Object and a Boolean.
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Reflection.MethodInfo, System.Type, System.String, System.Boolean, System.Boolean, System.Type[]>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.IntPtr, System.IntPtr>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.FuncLuaWrapper<System.Boolean, System.String, Object>();
            new Valvalor.LuaLib.CapsLuaDelegateGenerator.ActionLuaWrapper<Object, System.Boolean>();
        }
    }
}
