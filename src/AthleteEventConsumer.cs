/*
 * Dispatches timed match events once the match timeline reaches their timestamps. The singleton
 * takes the queues DataProvider exposes. Each UpdateFunction call, while the timeline is running,
 * reads the match time once. It then drains the buff, effect, skill and deployed queues in that
 * order up to that time, passing each due item to MatchUIDataLuaBridge.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoCfg;
using ProtoCfg.ActionLayer.Data;
using ProtoCfg.ActionLayer.Match;
using Vectrosity;
using PBActionLayer;
using ActionLayer;
using UnityEngine.Profiling;
using Unity.Collections;
using Unity.Collections.Concurrent;

public class AthleteEventConsumer : IBehaviorScheduler
{
    /// <summary>
    /// These are the same queue objects DataProvider holds, so whatever fills them there is read
    /// here; the concurrent type allows enqueue and dequeue on different threads.
    /// </summary>
    private ConcurrentQueue<AthleteBuff> athleteBuffQueue;
    private ConcurrentQueue<AthleteEffect> athleteEffectQueue;
    private ConcurrentQueue<AthleteSkill> athleteSkillQueue;
    private ConcurrentQueue<DeployedEvent> deployedEventQueue;
    private ConcurrentQueue<DebugInfo> debugInfoQueue;
    /// <summary>
    /// Created lazily by GetInstance; the private constructor makes that the only way to obtain
    /// one.
    /// </summary>
    public static AthleteEventConsumer consumer = null;

    private AthleteEventConsumer()
    {
        athleteBuffQueue = DataProvider.athleteBuffQueue;
        athleteEffectQueue = DataProvider.athleteEffectQueue;
        athleteSkillQueue = DataProvider.athleteSkillQueue;
        deployedEventQueue = DataProvider.deployedEventQueue;
        debugInfoQueue = DataProvider.debugInfoQueue;
    }

    public static AthleteEventConsumer GetInstance()
    {
        if (consumer == null)
        {
            consumer = new AthleteEventConsumer();
        }
        return consumer;
    }

    public void UpdateFunction()
    {
        // Outside the running window nothing is dequeued, so events wait in their queues until
        // play resumes.
        if (TimeLine.GetInstance().isDuring())
        {
            // Reading the time once judges all four queues against the same instant.
            float currentTime = TimeLine.GetInstance().TLMatchTime();
            CheckAthleteBuffEvent(currentTime);
            CheckAthleteEffectEvent(currentTime);
            CheckAthleteSkillEvent(currentTime);
            CheckDeployedEvent(currentTime);
        }
    }

    public void LateUpdateFunction()
    {
    }

    public void FixedUpdateFunction()
    {
    }

    public void Reset()
    {
    }

    private void CheckAthleteBuffEvent(float time)
    {
        AthleteBuff athleteBuff;
        // Peeking first leaves a not-yet-due item at the head. Example: heads at 1.0, 2.5 and 4.0
        // with time 3.0 dispatch the first two and stop at 4.0. Items must arrive in time order,
        // since a due item behind a later one waits.
        while (athleteBuffQueue.TryPeek(out athleteBuff))
        {
            // An item whose time equals the current time counts as due; only strictly later items
            // stop the loop.
            if (athleteBuff.Time > time)
            {
                break;
            }
            else
            {
                athleteBuffQueue.TryDequeue(out athleteBuff);
                MatchUIDataLuaBridge.OnAthleteBuff(athleteBuff);
            }
        }
    }

    private void CheckAthleteEffectEvent(float time)
    {
        AthleteEffect athleteEffect;
        while (athleteEffectQueue.TryPeek(out athleteEffect))
        {
            if (athleteEffect.Time > time)
            {
                break;
            }
            else
            {
                athleteEffectQueue.TryDequeue(out athleteEffect);
                MatchUIDataLuaBridge.OnAthleteEffect(athleteEffect);
            }
        }
    }

    private void CheckAthleteSkillEvent(float time)
    {
        AthleteSkill athleteSkill;
        while (athleteSkillQueue.TryPeek(out athleteSkill))
        {
            if (athleteSkill.Time > time)
            {
                break;
            }
            else
            {
                athleteSkillQueue.TryDequeue(out athleteSkill);
                MatchUIDataLuaBridge.OnAthleteSkill(athleteSkill);
            }
        }
    }

    private void CheckDeployedEvent(float time)
    {
        DeployedEvent deployedEvent;
        while (deployedEventQueue.TryPeek(out deployedEvent))
        {
            if (deployedEvent.Time > time)
            {
                break;
            }
            else
            {
                deployedEventQueue.TryDequeue(out deployedEvent);
                // No event data is passed along; the bridge only learns that a deployed event came
                // due.
                MatchUIDataLuaBridge.OnDeployedEvent();
            }
        }
    }
}
