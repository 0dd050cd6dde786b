/*
 * Drives the match clock, the action buffer, the ease curves and the action helpers frame by frame
 * through the engine host, and asserts on what each returns. NewClock is called first in each
 * test: it sets the host's frame time, then resets and starts the clock singleton, so the test
 * begins at time zero. Frames then advances host and clock together. At builds bare actions that
 * carry only what the buffer looks at. Dispose closes the match scene after every test, so the
 * next test starts from an empty scene.
 */
using System;
using ActionLayer;
using UnityEngine;
using Xunit;
using Action = ActionLayer.Action;

/// <summary>
/// The match clock, the per-player action queue, the ball-flight curves and the action helpers.
/// </summary>
public class PlaybackTests : IDisposable
{
    public void Dispose()
    {
        MatchScene.Close();
    }

    /// <summary>
    /// Sets the frame time before the singleton is reset and started. With 0.1, each later Frames
    /// step should move TLTime by 0.1, as the first test asserts.
    /// </summary>
    static TimeLine NewClock(float frameTime)
    {
        EngineHost.FrameTime = frameTime;
        TimeLine tl = TimeLine.GetInstance();
        tl.Reset();
        tl.TLStart();
        return tl;
    }

    /// <summary>
    /// Each step runs one engine frame and then calls the clock's UpdateFunction, so the clock
    /// moves only through these explicit calls.
    /// </summary>
    static void Frames(TimeLine tl, int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.RunFrame();
            tl.UpdateFunction();
        }
    }

    /// <summary>
    /// Only the start time, the athlete action type and the normal-play-on flag are set; the
    /// defaults give a Move that does not wait for normal play on.
    /// </summary>
    static Action At(float time, AthleteAction.ActionType type = AthleteAction.ActionType.Move, bool onNormalPlayOn = false)
    {
        Action a = new Action { isStartOnNormalPlayOn = onNormalPlayOn };
        a.actionStartFrame = new Frame { time = time };
        a.athleteAction.athleteActionType = type;
        return a;
    }

    [Fact]
    public void TimeLineStopsProceedingWithoutSuspendingTheExecutors()
    {
        TimeLine tl = NewClock(0.1f);
        tl.StopTimeProceed();
        // Three frames with time stopped leave TLTime at 0, yet IsSuspend stays false: stopping
        // time and suspending the executors are separate states.
        Frames(tl, 3);
        Assert.Equal(0f, tl.TLTime());
        Assert.False(tl.IsSuspend());
        tl.ResumeTimeProceed();
        Frames(tl, 1);
        Assert.Equal(0.1f, tl.TLTime(), 4);
    }

    [Fact]
    public void ActionBufferHoldsANormalPlayOnActionForTheForcedFetch()
    {
        TimeLine tl = NewClock(0.1f);
        var queue = new Unity.Collections.Concurrent.ConcurrentQueue<Action>();
        queue.Enqueue(At(1f, AthleteAction.ActionType.Dribble, true));
        ActionBuffer buffer = new ActionBuffer(queue);
        Action a;
        // Forcing the clock to 3 puts the action's start at 1 in the past. The plain peek and the
        // unforced get then refuse this normal-play-on action, while ForcePeek, the lookup by
        // start time 1 and the forced get all return it.
        tl.SetTimeByForce(3f);
        Assert.False(buffer.TryPeekNextAction(out a));
        Assert.False(buffer.TryGetNextAction(out a, false));
        Assert.True(buffer.ForcePeek(out a));
        Assert.True(buffer.TryPeekActionByStartTime(1f, out a));
        Assert.True(buffer.TryGetNextAction(out a, true));
        Assert.Equal(AthleteAction.ActionType.Dribble, a.athleteAction.athleteActionType);
    }

    [Fact]
    public void ActionBufferForcesThePostShootOutPastEarlierActions()
    {
        NewClock(0.1f);
        var queue = new Unity.Collections.Concurrent.ConcurrentQueue<Action>();
        queue.Enqueue(At(5f));
        queue.Enqueue(At(6f, AthleteAction.ActionType.PostShoot));
        queue.Enqueue(At(7f));
        ActionBuffer buffer = new ActionBuffer(queue);
        Action a;
        // The PostShoot at 6 is fetched past the Move at 5. ForcePeek then sees 7, so the action
        // at 5 is no longer ahead of it.
        Assert.True(buffer.TryGetPostShootFromQueueByForce(out a));
        Assert.Equal(6f, a.actionStartFrame.time);
        Assert.True(buffer.ForcePeek(out a));
        Assert.Equal(7f, a.actionStartFrame.time);
    }

    [Fact]
    public void EaseCurvesMeetTheirEndsAndFollowTheirShape()
    {
        var curves = new System.Func<float, float, float, float>[]
        {
            EaseType.linear, EaseType.easeOutQuart, EaseType.easeDropBounceOnce_Small, EaseType.easeYCurve_Drop,
            (s, e, p) => EaseType.easeVariablyRetardedMotion(s, e, p, 2f),
            (s, e, p) => EaseType.easeUniformlyRetardedMotionForDribble(s, e, p, 0.5f),
            (s, e, p) => EaseType.easeWindDragMove(s, e, p, 2f, -0.65f),
            (s, e, p) => EaseType.easeWindDragMoveBounceOnce(s, e, p, 2f, 0.6f, 0.8f),
            (s, e, p) => EaseType.easeVariablyRetardedVerticalUpwardProjectileBounceOnce(s, e, p, 2f, 0.6f, 5f, 2f, 9.8f),
            (s, e, p) => EaseType.easeBezierCurveWithWindDrag(s, 7f, e, p, 2f),
        };
        // Every curve, with start 2 and end 10, gives exactly 2 at progress 0 and 10 at progress
        // 1, whatever its extra parameters.
        foreach (var f in curves)
        {
            Assert.Equal(2f, f(2f, 10f, 0f), 4);
            Assert.Equal(10f, f(2f, 10f, 1f), 4);
        }
        // Decelerating curves are past the middle at half time.
        Assert.True(EaseType.easeOutQuart(0f, 1f, 0.5f) > 0.9f);
        Assert.True(EaseType.easeVariablyRetardedMotion(0f, 1f, 0.5f, 2f) > 0.55f);
        Assert.True(EaseType.easeWindDragMove(0f, 1f, 0.5f, 2f, -0.65f) > 0.55f);
        // Compared with ==, not a tolerance: this curve gives exactly 0.75 at half progress when
        // its parameter is 1.
        Assert.True(EaseType.easeUniformlyRetardedMotionForDribble(0f, 1f, 0.5f, 1f) == 0.75f);
        // A lob rises above both ends; a dropped or bounced ball touches the ground on the way.
        Assert.True(EaseType.easeYCurve_Drop(1f, 1f, 0.5f) > 3f);
        Assert.Equal(Constants.BallRadius, EaseType.easeDropBounceOnce_Small(2f, 1f, 0.6f), 4);
        Assert.Equal(Constants.BallRadius, EaseType.easeVariablyRetardedVerticalUpwardProjectileBounceOnce(1f, 1f, 0.6f, 2f, 0.6f, 5f, 2f, 9.8f), 4);
        Assert.Equal(0.8f, EaseType.easeWindDragMoveBounceOnce(0f, 1f, 0.6f, 2f, 0.6f, 0.8f), 4);
        // Kinematics: the projectile peaks at v0/g, a slowed ball stays where it stops, a dropped
        // ball stays on the floor.
        Assert.Equal(1f + 4.9f * 0.25f, EaseType.easeVariablyRetardedVerticalUpwardProjectile(1f, 4.9f, 0.25f, 2f, -9.8f), 3);
        Assert.Equal(6f, EaseType.easeUniformlyRetardedMotion(2f, 4f, 2f, 5f), 4);
        // The negative case mirrors the positive one: -2 and -4 give -6, just as 2 and 4 give 6.
        Assert.Equal(-6f, EaseType.easeUniformlyRetardedMotion(-2f, -4f, 2f, 5f), 4);
        Assert.Equal(0.11f, EaseType.easeFixedVerticalUpwardProjectile(1f, 0.11f, 2f, 3f), 4);
        // Quadratic Bezier at t = 0.5 weighs the points 0.25, 0.5 and 0.25: 0.5·(1, 2, 0) +
        // 0.25·(2, 0, 0) = (1, 1, 0).
        Assert.Equal(new Vector3(1f, 1f, 0f), EaseType.easeBezierCurve(Vector3.zero, new Vector3(1f, 2f, 0f), new Vector3(2f, 0f, 0f), 0.5f));
    }

    [Fact]
    public void ActionUtilsCompareRoundTurnAndKeepShotsClearOfTheFrame()
    {
        // The comparison tolerance lies between 0.0005 and 0.01. It works as an extension method
        // too, as the next line shows.
        Assert.Equal(0, ActionUtils.CmpF(1f, 1.0005f));
        Assert.Equal(-1, ActionUtils.CmpF(1f, 1.01f));
        Assert.Equal(1, 2f.CmpF(1f));
        // 1.23 lands on 1.2, a multiple of the 0.1 step.
        Assert.Equal(1.2f, ActionUtils.RoundWithMinStep(1.23f, 0.1f), 4);
        Assert.Equal(90f, ActionUtils.CalculateRotationAngle(Vector3.forward, Vector3.right), 3);
        // The height 5 does not count: (-1, 5, 1) gives the same -45° as (-1, 0, 1). The angle is
        // signed, negative when the target is to the left.
        Assert.Equal(-45f, ActionUtils.CalculateRotationAngle(Vector3.forward, new Vector3(-1f, 5f, 1f)), 3);
        // A shot grazing the inside of the right post is moved inward; one grazing the outside
        // goes wide; one grazing the bar from below stays under it.
        Assert.True(ActionUtils.AdjustGoalEndPosition(new Vector3(3.6f, 1f, 55f)).x < 3.66f - Constants.BallRadius);
        Assert.True(ActionUtils.AdjustGoalEndPosition(new Vector3(-3.7f, 1f, 55f)).x < -3.66f - Constants.BallRadius);
        Vector3 underBar = ActionUtils.AdjustGoalEndPosition(new Vector3(0f, 2.4f, 55f));
        Assert.True(underBar.y < 2.44f - Constants.BallRadius && underBar.z == 55f);
        // A point well inside the frame comes back unchanged.
        Assert.Equal(new Vector3(1f, 1f, 55f), ActionUtils.AdjustGoalEndPosition(new Vector3(1f, 1f, 55f)));
        // The high-shot threshold lies between 0.3 and 2.
        Assert.True(ActionUtils.IsShootHigh(2f) && !ActionUtils.IsShootHigh(0.3f));
    }
}
