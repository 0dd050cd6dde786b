using UnityEngine;

/// <summary>
/// The match clock. It stands still until TLStart and then advances by Time.deltaTime on every
/// UpdateFunction, so Time.timeScale (fast-forward) speeds it up together with the animators.
/// Action, frame and event times from the simulation are on this clock.
/// States: stop (not started or ended), running, pause (StopTimeProceed: the clock waits, the
/// executors still update) and suspend (TLFreeze: the scheduler also holds the executors).
/// During playback the clock runs from the clip's start and returns to the match time afterwards.
/// </summary>
public class TimeLine
{
    private static TimeLine instance = null;

    public static TimeLine GetInstance()
    {
        if (instance == null)
        {
            instance = new TimeLine();
        }
        return instance;
    }

    private TimeState state;
    private float time;
    private float deltaTime;
    /// <summary>
    /// Match time kept aside while a playback moves the clock.
    /// </summary>
    private float matchTime;
    private bool inPlayback;
    /// <summary>
    /// A freeze requested for a later time; negative when none is pending.
    /// </summary>
    private float freezeTime;
    private bool inFastForward;
    private float timeScaleMultiple;

    /// <summary>
    /// Set when the manual-operation choice is made: the clock holds until the resumed simulation
    /// has sent data past the current time, then unfreezes and runs on.
    /// </summary>
    public bool IsWaitingResumeFromManualOperateView { get; set; }

    private TimeLine()
    {
        Reset();
    }

    public void Reset()
    {
        if (inFastForward)
        {
            StopFastForward();
        }
        state = TimeState.stop;
        time = 0f;
        deltaTime = 0f;
        matchTime = 0f;
        inPlayback = false;
        freezeTime = -1f;
        timeScaleMultiple = 1f;
        IsWaitingResumeFromManualOperateView = false;
    }

    public void TLStart()
    {
        if (state == TimeState.stop)
        {
            state = TimeState.running;
        }
    }

    public void TLEnd()
    {
        state = TimeState.stop;
        deltaTime = 0f;
    }

    public void TLFreeze()
    {
        if (state != TimeState.stop)
        {
            state = TimeState.suspend;
            deltaTime = 0f;
        }
    }

    /// <summary>
    /// Freezes the clock when the match time reaches freezeTime, at once if it already has.
    /// </summary>
    public void TLFreeze(float freezeTime)
    {
        if (TLMatchTime() >= freezeTime)
        {
            TLFreeze();
        }
        else
        {
            this.freezeTime = freezeTime;
        }
    }

    public void TLUnfreeze()
    {
        freezeTime = -1f;
        if (state == TimeState.suspend)
        {
            state = TimeState.running;
        }
    }

    public float TLTime()
    {
        return time;
    }

    public float TLMatchTime()
    {
        return inPlayback ? time : matchTime;
    }

    /// <summary>
    /// How far the clock moved in this frame's UpdateFunction; 0 while it stands.
    /// </summary>
    public float TLDeltaTime()
    {
        return deltaTime;
    }

    public bool isDuring()
    {
        return state != TimeState.stop;
    }

    /// <summary>
    /// True while the live match is on the clock, i.e. started and not in a playback.
    /// </summary>
    public bool isRunningByMatchTime()
    {
        return state != TimeState.stop && !inPlayback;
    }

    public bool IsSuspend()
    {
        return state == TimeState.suspend;
    }

    public void UpdateFunction()
    {
        deltaTime = 0f;
        if (IsWaitingResumeFromManualOperateView)
        {
            if (ActionLayer.DataProvider.latestTime <= matchTime)
            {
                return;
            }
            IsWaitingResumeFromManualOperateView = false;
            TLUnfreeze();
        }
        if (state != TimeState.running)
        {
            return;
        }
        float step = Time.deltaTime;
        if (!inPlayback && freezeTime >= 0f && matchTime + step >= freezeTime)
        {
            step = Mathf.Max(freezeTime - matchTime, 0f);
        }
        deltaTime = step;
        time += step;
        if (!inPlayback)
        {
            matchTime = time;
        }
    }

    public void LateUpdateFunction()
    {
        // A booked freeze begins once the executors have played the frame that reached it.
        if (state == TimeState.running && !inPlayback && freezeTime >= 0f && matchTime >= freezeTime)
        {
            freezeTime = -1f;
            state = TimeState.suspend;
        }
    }

    public void SetTimeByForce(float time)
    {
        this.time = time;
        matchTime = time;
    }

    /// <summary>
    /// A NormalPlayOn restarts play at its own time, whatever the clock reached meanwhile.
    /// </summary>
    public void ResetMatchEventTime(float eventTime)
    {
        SetTimeByForce(eventTime);
    }

    public void StopTimeProceed()
    {
        if (state == TimeState.running)
        {
            state = TimeState.pause;
            deltaTime = 0f;
        }
    }

    public void ResumeTimeProceed()
    {
        if (state == TimeState.pause)
        {
            state = TimeState.running;
        }
    }

    /// <summary>
    /// Moves the clock back to startTime; the match time stays where it was until StopPlayback.
    /// </summary>
    public void StartPlayback(float startTime)
    {
        if (!inPlayback)
        {
            matchTime = time;
            inPlayback = true;
        }
        time = startTime;
    }

    public void StopPlayback()
    {
        if (inPlayback)
        {
            inPlayback = false;
            time = matchTime;
        }
    }

    public void StartFastForward(float multiple)
    {
        inFastForward = true;
        timeScaleMultiple = multiple;
        Time.timeScale = multiple;
    }

    public void StopFastForward()
    {
        inFastForward = false;
        timeScaleMultiple = 1f;
        Time.timeScale = 1f;
    }

    public bool IsInFastForward()
    {
        return inFastForward;
    }

    public float GetTimeScaleMultiple()
    {
        return timeScaleMultiple;
    }
}
