// Stand-in for the FingerGestures plug-in: finger down/move/up events and their detectors (compiled into Assembly-CSharp beside src's FingerEvent, which they derive from).
using System;
using UnityEngine;

public class FingerDownEvent : FingerEvent { }
public class FingerMotionEvent : FingerEvent { }
public class FingerUpEvent : FingerEvent { }

public class FingerDownDetector : FingerEventDetector
{
    public event Action<FingerDownEvent> OnFingerDown;

    protected override void ProcessFinger(FingerGestures.Finger finger, bool wasDown, Vector2 previousPosition)
    {
        if (finger.IsDown && !wasDown && OnFingerDown != null)
        {
            OnFingerDown(new FingerDownEvent { Name = "OnFingerDown", Detector = this, Finger = finger });
        }
    }
}

public class FingerMotionDetector : FingerEventDetector
{
    public event Action<FingerMotionEvent> OnFingerMove;

    protected override void ProcessFinger(FingerGestures.Finger finger, bool wasDown, Vector2 previousPosition)
    {
        if (finger.IsDown && wasDown && finger.Position != previousPosition && OnFingerMove != null)
        {
            OnFingerMove(new FingerMotionEvent { Name = "OnFingerMove", Detector = this, Finger = finger });
        }
    }
}

public class FingerUpDetector : FingerEventDetector
{
    public event Action<FingerUpEvent> OnFingerUp;

    protected override void ProcessFinger(FingerGestures.Finger finger, bool wasDown, Vector2 previousPosition)
    {
        if (!finger.IsDown && wasDown && OnFingerUp != null)
        {
            OnFingerUp(new FingerUpEvent { Name = "OnFingerUp", Detector = this, Finger = finger });
        }
    }
}
