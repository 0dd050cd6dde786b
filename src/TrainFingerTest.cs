using UnityEngine;

/// <summary>
/// Touch shooting in training: the swipe of GachaFingerTest at the ball Lua hands over; the shot
/// goes to the Lua behaviour's OnShootEndCallback.
/// </summary>
public class TrainFingerTest : GachaFingerTest
{
    public void OnTrainTouchShootActivated(Transform ball)
    {
        this.ball = ball;
        InitBallEffect();
        ShowBallGuide();
        EnableTouch();
    }
}
