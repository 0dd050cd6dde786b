// Stand-in for the Unity engine: coroutines (Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame).
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // Resumed by EngineHost: after Update once a later frame has come (and the scaled time of a
    // WaitForSeconds has passed), or after LateUpdate of the same frame for WaitForEndOfFrame.
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator m_Routine;
        internal MonoBehaviour m_Owner;
        internal bool m_Done;
        internal bool m_EndOfFrame;
        int m_YieldFrame;
        float m_ResumeTime;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c.m_Routine = routine;
            c.m_Owner = owner;
            owner.m_Coroutines.Add(c);
            EngineHost.s_Coroutines.Add(c);
            c.Step();
            return c;
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
        }

        internal bool ReadyInUpdate
        {
            get { return !m_Done && !m_EndOfFrame && Time.frameCount > m_YieldFrame && Time.time >= m_ResumeTime; }
        }

        internal void Step()
        {
            bool more;
            try { more = m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more || m_Done || m_Owner.m_Destroyed) { Stop(); return; }
            object current = m_Routine.Current;
            m_YieldFrame = Time.frameCount;
            m_EndOfFrame = current is WaitForEndOfFrame;
            WaitForSeconds wait = current as WaitForSeconds;
            m_ResumeTime = wait != null ? Time.time + wait.m_Seconds : float.NegativeInfinity;
        }
    }
}
