// Stand-in for the FingerGestures plug-in: FingerGestures and its Finger, fed by SetInput from a test or host instead of touch hardware.
using UnityEngine;

public class FingerGestures
{
    public const int MaxFingers = 10;

    static readonly Finger[] fingers = CreateFingers();

    static Finger[] CreateFingers()
    {
        Finger[] list = new Finger[MaxFingers];
        for (int i = 0; i < MaxFingers; ++i)
        {
            list[i] = new Finger(i);
        }
        return list;
    }

    public static Finger GetFinger(int index)
    {
        return fingers[index];
    }

    /// <summary>
    /// The input source: finger index is down (or not) at a screen position in pixels. The detectors
    /// pick the change up on their next Update.
    /// </summary>
    public static void SetInput(int index, bool down, Vector2 position)
    {
        fingers[index].IsDown = down;
        fingers[index].Position = position;
    }

    public class Finger
    {
        public Finger(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
        public bool IsDown { get; internal set; }
        public Vector2 Position { get; internal set; }
    }
}
