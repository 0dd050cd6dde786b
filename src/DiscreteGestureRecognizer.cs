using UnityEngine;


/// <summary>
/// Base class for all discrete gestures
/// </summary>
public class DiscreteGesture : Gesture
{
}


/// <summary>
/// Base class for all discrete gesture recognizers
/// </summary>
public abstract class DiscreteGestureRecognizer<T> : GestureRecognizerTS<T> where T : DiscreteGesture, new()
{
    protected override void OnStateChanged( Gesture sender )
    {
        base.OnStateChanged( sender );

        T gestureTS = (T)sender;

        // A failure raises no event, so listeners see only recognized gestures.
        if ( gestureTS.State == GestureRecognitionState.Ended )
        {
            // A discrete gesture ends when it succeeds
            RaiseEvent( gestureTS );
        }
    }
}
