/*
 * Singleton that drains the shared match key-frame queue against timeline match time. Each due
 * frame goes either to the Lua bridge (NormalPlayOn) or to GameHub.HandleMatchEvent, together with
 * the type of the previously dispatched event. Only UpdateFunction does any work.
 */
using Unity.Collections.Concurrent;
using UnityEngine;
using ActionLayer;

public class MatchEventConsumer : IBehaviorScheduler
{
    public static MatchEventConsumer consumer = null;
    private ConcurrentQueue<ActionLayer.MatchKeyFrame> frameQueue;
    MatchEventType previousMatchEventType;
    /// <summary>
    /// With -1 here, the first due frame at any time of 0 or more passes the ordering check.
    /// </summary>
    float lastMatchEventTime = -1;

    private MatchEventConsumer()
    {
        Reset();
    }

    public static MatchEventConsumer GetInstance()
    {
        if (consumer == null)
            consumer = new MatchEventConsumer();
        return consumer;
    }

    public void UpdateFunction()
    {
        if (TimeLine.GetInstance().isRunningByMatchTime())
        {
            CheckMatchKeyEvent(TimeLine.GetInstance().TLMatchTime());
        }
    }

    public void LateUpdateFunction()
    {

    }

    public void FixedUpdateFunction()
    {

    }

    /// <summary>
    /// Rebinds to DataProvider's queue and restores the initial previous-event state. GameHub.Awake
    /// calls this each match.
    /// </summary>
    public void Reset()
    {
        frameQueue = DataProvider.matchKeyFrameQueue;
        previousMatchEventType = MatchEventType.PrepareToKickOff;
        lastMatchEventTime = -1;
    }

    private void CheckMatchKeyEvent(float time)
    {
        bool hasNewEvent = false;
        ActionLayer.MatchKeyFrame frame;
        ActionLayer.MatchKeyFrame dequeuedFrame = new ActionLayer.MatchKeyFrame();
        // At most one frame is taken per call. A due frame is always dequeued, but it is dropped
        // unless its time is strictly later than the last dispatched one or it is GameOver.
        // Example: after an event at 12.0, a second frame at 12.0 is discarded.
        if (frameQueue.TryPeek(out frame) && frame.Time <= time)
        {
            frameQueue.TryDequeue(out dequeuedFrame);
            if (frame.Time > lastMatchEventTime || dequeuedFrame.MatchEvent == MatchEventType.GameOver)
            {
                lastMatchEventTime = dequeuedFrame.Time;
                hasNewEvent = true;
            }
        }

        if (hasNewEvent)
        {
            if (dequeuedFrame.MatchEvent == MatchEventType.NormalPlayOn)
                ActionLayerUtilsLuaBridge.OnNormalPlayOn(dequeuedFrame, previousMatchEventType);
            else
                GameHub.GetInstance().HandleMatchEvent(dequeuedFrame, previousMatchEventType);

            previousMatchEventType = dequeuedFrame.MatchEvent;
        }
    }
}
