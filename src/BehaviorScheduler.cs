/*
 * Runs one frame of the match's action layer by passing update, late update and fixed update calls
 * to a timeline, event consumers, per-player whole-body and upper-body executors, and one ball
 * executor. Nothing runs until the data provider's latest time passes 3. At that point the
 * timeline is started once and a flag keeps the scheduler on. While the timeline reports
 * suspension, only the timeline and the match event consumer keep updating, and the executors and
 * other consumers pause. The caller supplies the player arrays, and the constructor fetches every
 * other collaborator from its singleton.
 */
using UnityEngine;

/// <summary>
/// 运动员行为的调度器
/// </summary>
public class BehaviorScheduler : IBehaviorScheduler
{
    #region 变量
    /// <summary>
    /// Indexed per player. Null entries are skipped on every pass, so slots can stay empty.
    /// </summary>
    private IBehaviorScheduler[] playerActionExecutors; // 运动员实际动作执行器
    /// <summary>
    /// Updated after the ball executor in UpdateFunction and LateUpdateFunction, but not called
    /// from FixedUpdateFunction.
    /// </summary>
    private IBehaviorScheduler[] playerUpperBodyExecutors; // 运动员上半身动作执行器
    /// <summary>
    /// May be null at construction. Each update method fetches it again from its singleton when it
    /// is null, so the ball is first updated on the pass after it becomes available.
    /// </summary>
    private IBehaviorScheduler ballActionExecutor; //  球实际动作执行器

    private TimeLine timeLine;

    private IBehaviorScheduler matchEventConsumer;
    private IBehaviorScheduler coachSkillEventConsumer;
    private IBehaviorScheduler teamEventConsumer;
    private IBehaviorScheduler athleteEventConsumer;

    /// <summary>
    /// Set to true at most once in this class and never cleared here. It gates all three update
    /// methods.
    /// </summary>
    private bool schedulerStarted;
    #endregion

    #region 构造函数
    /// <summary>
    /// The arrays are stored as given, not copied, so later changes to their elements are seen
    /// here.
    /// </summary>
    public BehaviorScheduler(IBehaviorScheduler[] _playerActionExecutors, IBehaviorScheduler[] _playerUpperBodyExecutors)
    {
        playerActionExecutors = _playerActionExecutors;
        playerUpperBodyExecutors = _playerUpperBodyExecutors;
        ballActionExecutor = ActionLayer.BallActionExecutor.GetInstance();
        timeLine = TimeLine.GetInstance();
        matchEventConsumer = MatchEventConsumer.GetInstance();
        coachSkillEventConsumer = CoachSkillEventConsumer.GetInstance();
        teamEventConsumer = TeamEventConsumer.GetInstance();
        athleteEventConsumer = AthleteEventConsumer.GetInstance();
        schedulerStarted = false;
    }
    #endregion

    #region 实现IBehaviorScheduler接口
    public void UpdateFunction()
    {
        // Example: latestTime 2.9 keeps the scheduler idle. The first frame with 3.1 starts the
        // timeline, and that same frame goes on to run the scheduled updates below.
        if (!schedulerStarted && ActionLayer.DataProvider.latestTime > 3f)
        {
            TimeLine.GetInstance().TLStart();
            schedulerStarted = true;
        }
        if (schedulerStarted)
        {
            // 调度所有行为执行器、事件消费器
            //      事件消费器要求优先级比较靠前，这样才能及时反馈给模拟层
            //      运动员动作执行器调度优先级要高于球的动作执行器调度，便于球能知道当前已经有动作准备接球
            if (timeLine != null)
            {
                timeLine.UpdateFunction();
            }
            if (matchEventConsumer != null)
            {
                matchEventConsumer.UpdateFunction();
            }
            // Suspension is read after the timeline and match events have updated, so a suspension
            // set during those calls already applies in this frame.
            if (!timeLine.IsSuspend())
            {
                if (playerActionExecutors != null)
                {
                    // 调度运动员的动作执行器
                    for (int i = 0; i < playerActionExecutors.Length; i++)
                    {
                        if (playerActionExecutors[i] != null)
                        {
                            playerActionExecutors[i].UpdateFunction();
                        }
                    }
                }
                // 调度球的动作执行器
                if (ballActionExecutor != null)
                {
                    ballActionExecutor.UpdateFunction();
                }
                else
                {
                    // 球的动作执行器可能还未初始化
                    ballActionExecutor = ActionLayer.BallActionExecutor.GetInstance();
                }
                if (playerUpperBodyExecutors != null)
                {
                    // 调度运动员上半身的动作执行器
                    for (int i = 0; i < playerUpperBodyExecutors.Length; i++)
                    {
                        if (playerUpperBodyExecutors[i] != null)
                        {
                            playerUpperBodyExecutors[i].UpdateFunction();
                        }
                    }
                }
                // Coach skill, team and athlete consumers run last, after all executors, and only
                // while the timeline is not suspended.
                coachSkillEventConsumer.UpdateFunction();
                teamEventConsumer.UpdateFunction();
                athleteEventConsumer.UpdateFunction();
            }
        }
    }

    /// <summary>
    /// Uses the same executor order as UpdateFunction, but the timeline's late update comes after
    /// the executors and still runs while suspended.
    /// </summary>
    public void LateUpdateFunction()
    {
        if (schedulerStarted)
        {
            if (!timeLine.IsSuspend())
            {
                if (playerActionExecutors != null)
                {
                    // 调度运动员的动作执行器
                    for (int i = 0; i < playerActionExecutors.Length; i++)
                    {
                        if (playerActionExecutors[i] != null)
                        {
                            playerActionExecutors[i].LateUpdateFunction();
                        }
                    }
                }
                // 调度球的动作执行器
                if (ballActionExecutor != null)
                {
                    ballActionExecutor.LateUpdateFunction();
                }
                else
                {
                    // 球的动作执行器可能还未初始化
                    ballActionExecutor = ActionLayer.BallActionExecutor.GetInstance();
                }
                if (playerUpperBodyExecutors != null)
                {
                    // 调度运动员上半身的动作执行器
                    for (int i = 0; i < playerUpperBodyExecutors.Length; i++)
                    {
                        if (playerUpperBodyExecutors[i] != null)
                        {
                            playerUpperBodyExecutors[i].LateUpdateFunction();
                        }
                    }
                }
            }
            if (timeLine != null)
            {
                timeLine.LateUpdateFunction();
            }
        }
    }

    /// <summary>
    /// Runs at the physics rate and covers only whole-body player executors and the ball.
    /// Upper-body executors and consumers get no fixed step here.
    /// </summary>
    public void FixedUpdateFunction()
    {
        if (schedulerStarted && !timeLine.IsSuspend())
        {
            if (playerActionExecutors != null)
            {
                // 调度运动员的动作执行器
                for (int i = 0; i < playerActionExecutors.Length; i++)
                {
                    if (playerActionExecutors[i] != null)
                    {
                        playerActionExecutors[i].FixedUpdateFunction();
                    }
                }
            }
            // 调度球的动作执行器
            if (ballActionExecutor != null)
            {
                ballActionExecutor.FixedUpdateFunction();
            }
            else
            {
                // 球的动作执行器可能还未初始化
                ballActionExecutor = ActionLayer.BallActionExecutor.GetInstance();
            }
        }
    }
    #endregion
}
