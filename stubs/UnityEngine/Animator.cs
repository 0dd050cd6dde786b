// Stand-in for the Unity engine: a simplified Animator (states by name/hash per layer, Play/CrossFade,
// normalizedTime advanced by clip length, parameters), AnimationClip, RuntimeAnimatorController.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }

    public class Motion : Object { }

    public class AnimationClip : Motion
    {
        // Seconds; set by whoever builds the clip (Unity computes it from the curves).
        public float length { get; set; } = 1f;
        public bool isLooping { get; set; }
    }

    // States of a layer are the ones added with AddState. A state's full path is "<layer name>.<state name>".
    public class RuntimeAnimatorController : Object
    {
        string[] m_LayerNames = { "Base Layer" };
        readonly List<KeyValuePair<int, AnimatorState>> m_Added = new List<KeyValuePair<int, AnimatorState>>();
        List<AnimatorState>[] m_States;

        public string[] layerNames { get { return m_LayerNames; } set { m_LayerNames = value; m_States = null; } }
        // Layers whose IK pass is on: OnAnimatorIK(layerIndex) is sent for each after every Animator update.
        public int[] ikPassLayers = { 0 };

        public void AddState(int layer, string stateName, AnimationClip motion)
        {
            m_Added.Add(new KeyValuePair<int, AnimatorState>(layer, new AnimatorState(stateName, motion)));
            m_States = null;
        }

        internal List<AnimatorState> States(int layer)
        {
            if (m_States == null)
            {
                m_States = new List<AnimatorState>[m_LayerNames.Length];
                for (int i = 0; i < m_LayerNames.Length; i++)
                {
                    List<AnimatorState> list = new List<AnimatorState>();
                    foreach (KeyValuePair<int, AnimatorState> p in m_Added)
                        if (p.Key == i) list.Add(p.Value.WithLayer(m_LayerNames[i]));
                    m_States[i] = list;
                }
            }
            return m_States[layer];
        }

        internal AnimatorState FindState(int layer, int hash)
        {
            foreach (AnimatorState s in States(layer))
                if (s.shortNameHash == hash || s.fullPathHash == hash) return s;
            return null;
        }
    }

    internal class AnimatorState
    {
        public readonly string name;
        public readonly AnimationClip clip;
        public int shortNameHash, fullPathHash;

        public AnimatorState(string name, AnimationClip clip) { this.name = name; this.clip = clip; }

        public AnimatorState WithLayer(string layerName)
        {
            AnimatorState s = new AnimatorState(name, clip);
            s.shortNameHash = Animator.StringToHash(name);
            s.fullPathHash = Animator.StringToHash(layerName + "." + name);
            return s;
        }

        public float length { get { return clip != null && clip.length > 0f ? clip.length : 1f; } }
    }

    public struct AnimatorStateInfo
    {
        internal int m_FullPath, m_ShortName;
        internal float m_Length, m_NormalizedTime, m_Speed;
        internal bool m_Loop;

        public int fullPathHash { get { return m_FullPath; } }
        public int shortNameHash { get { return m_ShortName; } }
        public int nameHash { get { return m_FullPath; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return m_Speed; } }
        public bool loop { get { return m_Loop; } }

        public bool IsName(string name)
        {
            int h = Animator.StringToHash(name);
            return h == m_FullPath || h == m_ShortName;
        }
    }

    public class Animator : Behaviour
    {
        class Layer
        {
            public AnimatorState current, next;
            public float time, nextTime, transitionDuration, transitionElapsed;
            // A Play/CrossFade waits for the next update, as in Unity.
            public bool pending, pendingCrossFade, pendingFixedTime;
            public AnimatorState pendingState;
            public float pendingTime, pendingDuration;
        }

        RuntimeAnimatorController m_Controller;
        Layer[] m_Layers = new Layer[0];
        Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        Dictionary<int, int> m_Ints = new Dictionary<int, int>();
        Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();

        public float speed { get; set; } = 1f;
        /// <summary>
        /// These are settable in this stub, while Unity only lets them be read from the avatar.
        /// </summary>
        public float leftFeetBottomHeight { get; set; }
        public float rightFeetBottomHeight { get; set; }
        public Vector3 lookAtPosition { get; private set; }
        public float lookAtWeight { get; private set; }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                m_Controller = value;
                m_Floats.Clear(); m_Ints.Clear(); m_Bools.Clear();
                m_Layers = new Layer[value == null ? 0 : value.layerNames.Length];
                for (int i = 0; i < m_Layers.Length; i++)
                {
                    m_Layers[i] = new Layer();
                    List<AnimatorState> states = value.States(i);
                    if (states.Count > 0) m_Layers[i].current = states[0];
                }
            }
        }

        // A copy made by Instantiate gets its own state.
        internal override void ResetState(GameObject go)
        {
            base.ResetState(go);
            m_Floats = new Dictionary<int, float>();
            m_Ints = new Dictionary<int, int>();
            m_Bools = new Dictionary<int, bool>();
            runtimeAnimatorController = m_Controller;
        }

        // CRC-32 of the UTF-8 bytes.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        public void Play(string stateName) { Request(StringToHash(stateName), -1, float.NegativeInfinity, false, 0f, false); }
        public void Play(string stateName, int layer) { Request(StringToHash(stateName), layer, float.NegativeInfinity, false, 0f, false); }
        public void Play(string stateName, int layer, float normalizedTime) { Request(StringToHash(stateName), layer, normalizedTime, false, 0f, false); }
        public void Play(int stateNameHash) { Request(stateNameHash, -1, float.NegativeInfinity, false, 0f, false); }
        public void Play(int stateNameHash, int layer) { Request(stateNameHash, layer, float.NegativeInfinity, false, 0f, false); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { Request(stateNameHash, layer, normalizedTime, false, 0f, false); }

        public void CrossFade(string stateName, float duration) { CrossFade(StringToHash(stateName), duration, -1, float.NegativeInfinity); }
        public void CrossFade(string stateName, float duration, int layer) { CrossFade(StringToHash(stateName), duration, layer, float.NegativeInfinity); }
        public void CrossFade(string stateName, float duration, int layer, float normalizedTime) { CrossFade(StringToHash(stateName), duration, layer, normalizedTime); }
        public void CrossFade(int stateNameHash, float duration) { CrossFade(stateNameHash, duration, -1, float.NegativeInfinity); }
        public void CrossFade(int stateNameHash, float duration, int layer) { CrossFade(stateNameHash, duration, layer, float.NegativeInfinity); }
        // duration is a fraction of the current state's length.
        public void CrossFade(int stateNameHash, float duration, int layer, float normalizedTime) { Request(stateNameHash, layer, normalizedTime, true, duration, false); }

        public void CrossFadeInFixedTime(string stateName, float duration) { CrossFadeInFixedTime(StringToHash(stateName), duration, -1, 0f); }
        public void CrossFadeInFixedTime(string stateName, float duration, int layer) { CrossFadeInFixedTime(StringToHash(stateName), duration, layer, 0f); }
        public void CrossFadeInFixedTime(int stateNameHash, float duration) { CrossFadeInFixedTime(stateNameHash, duration, -1, 0f); }
        public void CrossFadeInFixedTime(int stateNameHash, float duration, int layer) { CrossFadeInFixedTime(stateNameHash, duration, layer, 0f); }
        // duration in seconds; fixedTime is the start time in seconds.
        public void CrossFadeInFixedTime(int stateNameHash, float duration, int layer, float fixedTime) { Request(stateNameHash, layer, fixedTime, true, duration, true); }

        void Request(int hash, int layer, float time, bool crossFade, float duration, bool fixedTime)
        {
            if (m_Controller == null) { Debug.LogWarning("Animator is not playing an AnimatorController"); return; }
            AnimatorState state = null;
            if (layer >= 0 && layer < m_Layers.Length) state = m_Controller.FindState(layer, hash);
            else if (layer < 0)
                for (int i = 0; i < m_Layers.Length && state == null; i++) { state = m_Controller.FindState(i, hash); layer = i; }
            if (state == null) { Debug.LogWarning("Animator.GotoState: State could not be found"); return; }
            Layer l = m_Layers[layer];
            l.pending = true;
            l.pendingState = state;
            l.pendingTime = fixedTime ? time / state.length : time;
            l.pendingCrossFade = crossFade;
            l.pendingDuration = duration;
            l.pendingFixedTime = fixedTime;
        }

        // Applies pending Play/CrossFade requests, advances every layer by deltaTime * speed, then sends
        // OnAnimatorIK to the behaviours of this GameObject.
        public void Update(float deltaTime)
        {
            if (m_Controller == null) return;
            float step = deltaTime * speed;
            foreach (Layer l in m_Layers)
            {
                if (l.pending) ApplyRequest(l);
                if (l.current == null) continue;
                l.time += step / l.current.length;
                if (l.next == null) continue;
                l.nextTime += step / l.next.length;
                l.transitionElapsed += step;
                if (l.transitionElapsed >= l.transitionDuration)
                {
                    l.current = l.next;
                    l.time = l.nextTime;
                    l.next = null;
                }
            }
            if (m_GameObject == null || !m_GameObject.activeInHierarchy) return;
            foreach (int layer in m_Controller.ikPassLayers)
                foreach (Component c in m_GameObject.m_Components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).isActiveAndEnabled) EngineHost.Send(c, "OnAnimatorIK", layer);
        }

        static void ApplyRequest(Layer l)
        {
            l.pending = false;
            AnimatorState s = l.pendingState;
            bool fromStart = float.IsNegativeInfinity(l.pendingTime);
            if (!l.pendingCrossFade)
            {
                if (!(fromStart && s == l.current && l.next == null)) l.time = fromStart ? 0f : l.pendingTime;
                l.current = s;
                l.next = null;
                return;
            }
            if (s == l.current && l.next == null) return;
            if (l.next != null) { l.current = l.next; l.time = l.nextTime; }
            l.next = s;
            l.nextTime = fromStart ? 0f : l.pendingTime;
            l.transitionElapsed = 0f;
            l.transitionDuration = l.pendingFixedTime ? l.pendingDuration : l.pendingDuration * (l.current != null ? l.current.length : 1f);
        }

        public bool IsInTransition(int layerIndex) { return layerIndex < m_Layers.Length && m_Layers[layerIndex].next != null; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return layerIndex < m_Layers.Length ? Info(m_Layers[layerIndex].current, m_Layers[layerIndex].time) : new AnimatorStateInfo();
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            return layerIndex < m_Layers.Length ? Info(m_Layers[layerIndex].next, m_Layers[layerIndex].nextTime) : new AnimatorStateInfo();
        }

        AnimatorStateInfo Info(AnimatorState s, float time)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            if (s == null) return info;
            info.m_FullPath = s.fullPathHash;
            info.m_ShortName = s.shortNameHash;
            info.m_Length = s.length;
            info.m_NormalizedTime = time;
            // Speed is fixed at 1 in this stub, while Unity reports the state's playback speed.
            info.m_Speed = 1f;
            info.m_Loop = s.clip != null && s.clip.isLooping;
            return info;
        }

        /// <summary>
        /// Setting a parameter that the controller does not define just stores it in this stub, and
        /// reading one never set gives 0 or false; Unity logs a warning for an unknown parameter.
        /// </summary>
        public void SetFloat(string name, float value) { m_Floats[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Floats[id] = value; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { float v; m_Floats.TryGetValue(id, out v); return v; }
        public void SetInteger(string name, int value) { m_Ints[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Ints[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { int v; m_Ints.TryGetValue(id, out v); return v; }
        public void SetBool(string name, bool value) { m_Bools[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Bools[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { bool v; m_Bools.TryGetValue(id, out v); return v; }
        /// <summary>
        /// A trigger is a plain bool here and stays true until ResetTrigger, because this stub has
        /// no transitions; in Unity a transition that uses the trigger clears it.
        /// </summary>
        public void SetTrigger(string name) { m_Bools[StringToHash(name)] = true; }
        public void SetTrigger(int id) { m_Bools[id] = true; }
        public void ResetTrigger(string name) { m_Bools[StringToHash(name)] = false; }
        public void ResetTrigger(int id) { m_Bools[id] = false; }

        /// <summary>
        /// IK goals are ignored in this stub, unlike Unity, which applies them in the IK pass.
        /// </summary>
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { }
        public void SetLookAtPosition(Vector3 position) { lookAtPosition = position; }
        public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
        /// <summary>
        /// Only the first weight is kept in this stub; Unity also applies the body, head, eyes and
        /// clamp weights.
        /// </summary>
        public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) { lookAtWeight = weight; }
    }
}
