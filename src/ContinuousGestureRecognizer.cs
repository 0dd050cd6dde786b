using UnityEngine;


/// <summary>
/// Base class for all continuous gestures
/// </summary>
public abstract class ContinuousGesture : Gesture
{
    /// <summary>
    /// Maps State to a phase, and any state other than Started, InProgress, Ended or Failed gives
    /// None.
    /// </summary>
    public ContinuousGesturePhase Phase
    {
        get
        {
            switch ( State )
            {
                case GestureRecognitionState.Started:
                    return ContinuousGesturePhase.Started;

                case GestureRecognitionState.InProgress:
                    return ContinuousGesturePhase.Updated;

                case GestureRecognitionState.Ended:
                case GestureRecognitionState.Failed:
                    // NOTE: This has been changed to return Ended when the gesture fails
                    // so that we don't have to check for ContinuousGesturePhase.Updated at the same time
                    // in the switch statement. This is safe since you can still check the State if you need the 
                    // exact state of the gesture.
                    return ContinuousGesturePhase.Ended;
            }

            return ContinuousGesturePhase.None;
        }
    }
}


/// <summary>
/// Base class for all continuous gesture recognizers
/// </summary>
public abstract class ContinuousGestureRecognizer<T> : GestureRecognizerTS<T> where T : ContinuousGesture, new()
{
    protected override void Reset( T gesture )
    {
        base.Reset( gesture );
    }

    protected override void OnStateChanged( Gesture sender )
    {
        base.OnStateChanged( sender );

        T gestureTS = (T)sender;

        // InProgress raises no event here; only Started, Ended and some failures do.
        switch ( gestureTS.State )
        {
            case GestureRecognitionState.Started:
                RaiseEvent( gestureTS );
                break;

            case GestureRecognitionState.Ended:
                RaiseEvent( gestureTS );
                break;

            case GestureRecognitionState.Failed:
                // A gesture that fails straight from Ready never started, so it raises nothing and
                // listeners never get an Ended without a Started.
                if ( gestureTS.PreviousState != GestureRecognitionState.Ready )
                    RaiseEvent( gestureTS ); // Raise an "Ended" event so that this doesn't look like the last "Updated" event that never happened
                break;
        }
    }
}
