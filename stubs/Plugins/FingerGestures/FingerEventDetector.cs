// Stand-in for the FingerGestures plug-in: FingerEventDetector, the base of the finger down/move/up detectors.
using UnityEngine;

public abstract class FingerEventDetector : MonoBehaviour
{
    readonly bool[] wasDown = new bool[FingerGestures.MaxFingers];
    readonly Vector2[] lastPosition = new Vector2[FingerGestures.MaxFingers];

    /// <summary>
    /// Each frame every finger is compared with what this detector saw of it on the previous frame.
    /// </summary>
    protected virtual void Update()
    {
        for (int i = 0; i < FingerGestures.MaxFingers; ++i)
        {
            FingerGestures.Finger finger = FingerGestures.GetFinger(i);
            ProcessFinger(finger, wasDown[i], lastPosition[i]);
            wasDown[i] = finger.IsDown;
            lastPosition[i] = finger.Position;
        }
    }

    protected abstract void ProcessFinger(FingerGestures.Finger finger, bool wasDown, Vector2 previousPosition);
}
