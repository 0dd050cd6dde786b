// Stand-in for the Unity engine: the player loop (messages, coroutines, Animators, deferred Destroy, Time).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Unscaled seconds per frame.
        public static float FrameTime = 1f / 30f;

        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly HashSet<GameObject> s_Registered = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static float s_FixedAccumulator;

        // Every live GameObject, in creation order.
        internal static List<GameObject> AllGameObjects() { return new List<GameObject>(s_GameObjects); }

        internal static bool IsRegistered(Component c) { return s_Registered.Contains(c.m_GameObject); }

        // One whole frame: Destroy asked between frames, Start, FixedUpdate, Update, coroutines, Animators
        // (+ OnAnimatorIK), LateUpdate, OnGUI, end-of-frame coroutines, deferred Destroy, then the clock
        // moves on by FrameTime.
        public static void RunFrame()
        {
            ProcessDestroy();
            Time.frameCount++;
            // Frames are paced by FrameTime, not the wall clock, so unscaledDeltaTime,
            // unscaledTime and realtimeSinceStartup all advance by exactly FrameTime per frame,
            // whereas Unity reads them from real elapsed time.
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = Math.Min(FrameTime, Time.maximumDeltaTime) * Time.timeScale;
            // Unity smooths smoothDeltaTime over recent frames; here it is simply this frame's
            // deltaTime.
            Time.smoothDeltaTime = Time.deltaTime;

            List<MonoBehaviour> behaviours = LiveBehaviours();
            foreach (MonoBehaviour b in behaviours) CallStart(b);

            // Inside FixedUpdate, deltaTime and time read the fixed step's values, as in Unity.
            float frameDelta = Time.deltaTime, frameTime = Time.time;
            s_FixedAccumulator += frameDelta;
            while (Time.fixedDeltaTime > 0f && s_FixedAccumulator >= Time.fixedDeltaTime)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Time.time = Time.fixedTime;
                foreach (MonoBehaviour b in behaviours) if (Runs(b)) Send(b, "FixedUpdate");
                Physics.DetectTriggers();
                Time.fixedTime += Time.fixedDeltaTime;
            }
            Time.deltaTime = frameDelta;
            Time.time = frameTime;

            foreach (MonoBehaviour b in behaviours) if (Runs(b)) Send(b, "Update");

            foreach (Coroutine c in s_Coroutines.ToArray()) if (c.ReadyInUpdate) c.Step();

            foreach (GameObject go in AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    Animator a = c as Animator;
                    if (a != null && a.enabled && !a.m_Destroyed) a.Update(Time.deltaTime);
                }
            }

            foreach (MonoBehaviour b in behaviours) if (Runs(b)) Send(b, "LateUpdate");
            // OnGUI is sent once per frame here, while Unity calls it several times per frame, at
            // least once for the layout event and once for the repaint event.
            foreach (MonoBehaviour b in behaviours) if (Runs(b)) Send(b, "OnGUI");

            foreach (Coroutine c in s_Coroutines.ToArray()) if (!c.m_Done && c.m_EndOfFrame) c.Step();
            s_Coroutines.RemoveAll(c => c.m_Done);

            ProcessDestroy();

            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Time.unscaledTime += FrameTime;
            Time.realtimeSinceStartup += FrameTime;
        }

        // The platform's application events (OnApplicationFocus/OnApplicationPause with their flag,
        // OnApplicationQuit), raised by the host: sent to every active, enabled behaviour.
        public static void SendApplicationEvent(string message, params object[] args)
        {
            foreach (MonoBehaviour b in LiveBehaviours())
                if (!b.m_Destroyed && b.enabled && b.m_GameObject.activeInHierarchy) Send(b, message, args);
        }

        // Destroys every object at once and resets the clock and frame time, for a fresh scene in the same process.
        public static void Reset()
        {
            foreach (GameObject go in AllGameObjects())
                if (go.transform.m_Parent == null) DestroyNow(go);
            s_GameObjects.Clear();
            s_Registered.Clear();
            s_PendingDestroy.Clear();
            s_Coroutines.Clear();
            s_FixedAccumulator = 0f;
            FrameTime = 1f / 30f;
            Time.Reset();
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_GameObjects)
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null) list.Add(b);
                }
            return list;
        }

        static bool Runs(Behaviour b)
        {
            return !b.m_Destroyed && b.m_Started && b.enabled && b.m_GameObject.activeInHierarchy;
        }

        static void CallStart(MonoBehaviour b)
        {
            if (b.m_Started || b.m_Destroyed || !b.enabled || !b.m_GameObject.activeInHierarchy) return;
            b.m_Started = true;
            // Start is a plain reflective call here, so a Start declared as an IEnumerator, which
            // Unity runs as a coroutine, only returns an iterator that is dropped, and its body
            // never executes.
            Send(b, "Start");
        }

        // Calls a private or public message method by name, if the behaviour's class defines it.
        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo m = FindMessage(target.GetType(), message, args.Length);
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        // The message method taking argCount arguments, else the one taking none.
        static MethodInfo FindMessage(Type type, string message, int argCount)
        {
            Dictionary<string, MethodInfo> byName;
            if (!s_Messages.TryGetValue(type, out byName)) s_Messages[type] = byName = new Dictionary<string, MethodInfo>();
            string key = message + "/" + argCount;
            MethodInfo found;
            if (byName.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name != message || (n != argCount && n != 0)) continue;
                    found = m;
                    if (n == argCount) break;
                }
            byName[key] = found;
            return found;
        }

        // A GameObject (and its hierarchy) joins the scene: active behaviours get Awake and OnEnable.
        internal static void Register(GameObject root)
        {
            List<GameObject> added = new List<GameObject>();
            Collect(root.transform, added);
            foreach (GameObject go in added)
                if (s_Registered.Add(go)) s_GameObjects.Add(go);
            foreach (GameObject go in added)
                if (go.activeInHierarchy) Activate(go);
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.m_GameObject);
            foreach (Transform c in t.m_Children) Collect(c, list);
        }

        internal static void ComponentAdded(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || !IsRegistered(c) || !c.m_GameObject.activeInHierarchy) return;
            Awake(b);
            if (b.enabled && !b.m_Destroyed) EnableBehaviour(b);
        }

        static void Awake(Behaviour b)
        {
            if (b.m_Awoken) return;
            b.m_Awoken = true;
            if (b is MonoBehaviour) Send(b, "Awake");
        }

        static void Activate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null || b.m_Destroyed) continue;
                Awake(b);
                if (b.enabled && !b.m_Destroyed && go.activeInHierarchy) EnableBehaviour(b);
            }
        }

        internal static void EnableBehaviour(Behaviour b)
        {
            if (b.m_OnEnableCalled) return;
            b.m_OnEnableCalled = true;
            if (b is MonoBehaviour) Send(b, "OnEnable");
        }

        internal static void DisableBehaviour(Behaviour b)
        {
            if (!b.m_OnEnableCalled) return;
            b.m_OnEnableCalled = false;
            if (b is MonoBehaviour) Send(b, "OnDisable");
        }

        // go's activeInHierarchy flipped: the part of its hierarchy that followed gets the messages;
        // deactivation stops the coroutines there.
        internal static void HierarchyActivationChanged(GameObject go, bool nowActive)
        {
            if (!s_Registered.Contains(go)) return;
            if (nowActive) Activate(go);
            else
                foreach (Component c in go.m_Components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null) continue;
                    DisableBehaviour(b);
                    MonoBehaviour mb = b as MonoBehaviour;
                    if (mb != null) mb.StopAllCoroutines();
                }
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf) HierarchyActivationChanged(child.m_GameObject, nowActive);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void ProcessDestroy()
        {
            for (int i = 0; i < s_PendingDestroy.Count; i++)
            {
                KeyValuePair<Object, float> p = s_PendingDestroy[i];
                if (p.Value > Time.time) continue;
                s_PendingDestroy.RemoveAt(i--);
                if (p.Key != null) DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                Transform t = go.transform;
                if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
                DestroyHierarchy(go);
            }
            else if (comp is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (comp != null)
            {
                DestroyComponent(comp);
                comp.m_GameObject.m_Components.Remove(comp);
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyHierarchy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
            s_Registered.Remove(go);
            s_GameObjects.Remove(go);
            go.m_Destroyed = true;
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyHierarchy(child.m_GameObject);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                DisableBehaviour(b);
                MonoBehaviour mb = b as MonoBehaviour;
                if (mb != null) mb.StopAllCoroutines();
                if (b.m_Awoken && mb != null) Send(b, "OnDestroy");
            }
            c.m_Destroyed = true;
        }
    }
}
