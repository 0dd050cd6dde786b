/*
 * Singleton that consumes the player and opponent team-frame queues against timeline match time
 * while the match is in progress. Each update takes at most one due frame from each queue.
 */
using Unity.Collections.Concurrent;
using UnityEngine;
using ActionLayer;

public class TeamEventConsumer : IBehaviorScheduler
{
    public static TeamEventConsumer consumer = null;
    private ConcurrentQueue<ActionLayer.TeamFrame> playerTeamFrameQueue;
    private ConcurrentQueue<ActionLayer.TeamFrame> opponentTeamFrameQueue;

    /// <summary>
    /// The queues are bound only here. Reset is empty and does not rebind them.
    /// </summary>
    private TeamEventConsumer()
    {
        playerTeamFrameQueue = DataProvider.playerTeamFrameQueue;
        opponentTeamFrameQueue = DataProvider.opponentTeamFrameQueue;
    }

    public static TeamEventConsumer GetInstance()
    {
        if (consumer == null)
            consumer = new TeamEventConsumer();
        return consumer;
    }

    public void UpdateFunction()
    {
        if (TimeLine.GetInstance().isDuring())
        {
            CheckTeamKeyEvent(TimeLine.GetInstance().TLMatchTime());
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

    private void CheckQueue(ConcurrentQueue<TeamFrame> queue, float time, bool isPlayer)
    {
        if (queue.Count == 0)
        {
            return;
        }
        ActionLayer.TeamFrame frame;
        // A player frame flagged IsManualOperateEnded clears TeamStateManager.inManualOperateView.
        // Opponent frames are dequeued and dropped without being read, and frames later than time
        // stay queued.
        if (queue.TryPeek(out frame) && frame.Time <= time)
        {
            ActionLayer.TeamFrame dummy;
            if (isPlayer)
            {
                if (frame.IsManualOperateEnded)
                {
                    TeamStateManager.GetInstance().inManualOperateView = false;
                }
            }

            queue.TryDequeue(out dummy);
        }
    }

    private void CheckTeamKeyEvent(float time)
    {
        CheckQueue(playerTeamFrameQueue, time, true);
        CheckQueue(opponentTeamFrameQueue, time, false);
    }
}
