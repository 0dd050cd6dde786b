/*
 * Turns queued coach skill frames for both sides into a UI notification as match time advances.
 * The queues come from the data provider at construction. On each update while the timeline
 * reports the match in progress, it takes at most one due frame from each side. When either side
 * has one, it reports both ids together in a single call.
 */
using ActionLayer;
using Unity.Collections.Concurrent;
using UnityEngine;

public class CoachSkillEventConsumer : IBehaviorScheduler
{
    /// <summary>
    /// Created lazily. The constructor is private, so GetInstance is the only way to get an
    /// instance.
    /// </summary>
    public static CoachSkillEventConsumer consumer = null;

    private ConcurrentQueue<CoachSkillFrame> playerCoachSkillFrameQueue;
    private ConcurrentQueue<CoachSkillFrame> opponentCoachSkillFrameQueue;

    private CoachSkillEventConsumer()
    {
        this.playerCoachSkillFrameQueue = DataProvider.playerCoachSkillFrameQueue;
        this.opponentCoachSkillFrameQueue = DataProvider.opponentCoachSkillFrameQueue;
    }

    public static CoachSkillEventConsumer GetInstance()
    {
        if (consumer == null)
        {
            consumer = new CoachSkillEventConsumer();
        }
        return consumer;
    }

    public void UpdateFunction()
    {
        if (TimeLine.GetInstance().isDuring())
        {
            float time = TimeLine.GetInstance().TLMatchTime();
            CheckTeamKeyEvent(time);
        }
    }

    /// <summary>
    /// Peeks before dequeuing, so a frame that is not yet due stays at the head. Example: with
    /// break time 45 and match time 46, 46.5 &lt; 46 fails and nothing is taken. At 47, a head
    /// frame timed 46 is taken and its id returned. Returns 0 when nothing is due.
    /// </summary>
    private int GetCoachSkillId(ConcurrentQueue<CoachSkillFrame> queue, float time)
    {
        int skillId = 0;
        if (queue.Count != 0)
        {
            CoachSkillFrame coachSkill = new CoachSkillFrame();
            if (queue.TryPeek(out coachSkill) && coachSkill.Time <= time &&
                (GameHub.GetInstance().GetFlipMatchBreakTime() + 1.5f) < time)
            {
                skillId = coachSkill.CoachSkillId;
                queue.TryDequeue(out coachSkill);
            }
        }
        return skillId;
    }

    private void CheckTeamKeyEvent(float time)
    {
        int playerSkillId = GetCoachSkillId(playerCoachSkillFrameQueue, time);
        int opponentSkillId = GetCoachSkillId(opponentCoachSkillFrameQueue, time);
        // 0 stands for no skill, so the bridge call is skipped when neither side has one.
        if (playerSkillId != 0 || opponentSkillId != 0)
        {
            MatchUIDataLuaBridge.OnCoachSkillCast(playerSkillId, opponentSkillId);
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
}
