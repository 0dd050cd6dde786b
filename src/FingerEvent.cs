using UnityEngine;

/// <summary>
/// Base class for all finger events.
/// </summary>
public class FingerEvent
{
    /// <summary>
    /// Starts as an empty string rather than null.
    /// </summary>
    string name = string.Empty;

    /// <summary>
    /// Name of the event
    /// </summary>
    public string Name
    {
        get { return name; }
        internal set { name = value; }
    }

    /// <summary>
    /// The event detector that spawned this event
    /// </summary>
    public FingerEventDetector Detector { get; internal set; }

    /// <summary>
    /// The finger that triggered the event
    /// </summary>
    public FingerGestures.Finger Finger { get; internal set; }

    /// <summary>
    /// The finger position at the time of the event
    /// </summary>
    public virtual Vector2 Position
    {
        // Reads through Finger on every access, so Finger must be set first.
        get { return Finger.Position; }
        // The base setter always throws, so a subclass that stores its own position must override
        // it.
        internal set { throw new System.NotSupportedException( "Setting position is not supported on " + GetType() ); }
    }

    /// <summary>
    /// The player's currently selected game object
    /// </summary>
    public GameObject Selection { get; internal set; }

    /// <summary>
    /// The raycast data for the event position
    /// </summary>
    public ScreenRaycastData Raycast { get; internal set; }
}
