// Stand-in for the FingerGestures plug-in: Gesture, the recognizer bases and their enums.
using System;
using UnityEngine;

public enum GestureRecognitionState
{
    Ready,
    Started,
    InProgress,
    Failed,
    Ended,
}

public enum ContinuousGesturePhase
{
    None,
    Started,
    Updated,
    Ended,
}

public abstract class Gesture
{
    GestureRecognitionState state = GestureRecognitionState.Ready;

    internal GestureRecognizer Recognizer;

    public GestureRecognitionState PreviousState { get; private set; }

    internal void ResetState()
    {
        state = PreviousState = GestureRecognitionState.Ready;
    }

    /// <summary>
    /// Setting the state keeps the old one in PreviousState and tells the gesture's recognizer.
    /// </summary>
    public GestureRecognitionState State
    {
        get { return state; }
        set
        {
            PreviousState = state;
            state = value;
            if (Recognizer != null)
            {
                Recognizer.StateChanged(this);
            }
        }
    }
}

public abstract class GestureRecognizer : MonoBehaviour
{
    internal abstract void StateChanged(Gesture sender);
}

public abstract class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture, new()
{
    public event Action<T> OnGesture;

    internal override void StateChanged(Gesture sender)
    {
        OnStateChanged(sender);
    }

    /// <summary>
    /// Makes the gesture this recognizer's, back in Ready without a state change being reported.
    /// </summary>
    protected virtual void Reset(T gesture)
    {
        gesture.Recognizer = this;
        gesture.ResetState();
    }

    protected virtual void OnStateChanged(Gesture sender)
    {
    }

    protected void RaiseEvent(T gesture)
    {
        if (OnGesture != null)
        {
            OnGesture(gesture);
        }
    }
}
