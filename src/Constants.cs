/// <summary>
/// Match-wide constants. They are static fields rather than consts because Lua reads the pitch and
/// goal sizes through the type hub's static field index.
/// </summary>
public static class Constants
{
    public static readonly int PlayersOnCourtOneTeam = 11;
    public static readonly int PlayersOnCourtBothTeam = 22;

    /// <summary>
    /// Ids of the officials and the ball follow the 22 player ids, so none of them is a valid
    /// player id. The three officials come first: DeadBallTimeManager keeps 22 + 3 character slots
    /// indexed by GetPlayerIdByName.
    /// </summary>
    public static readonly int RefereeId = 22;
    public static readonly int AssistantRefereeId = 23;
    public static readonly int FourthOfficialId = 24;
    public static readonly int BallId = 25;

    /// <summary>
    /// A size-5 ball is 22 cm across, so its centre rests 0.11 m above the ground.
    /// </summary>
    public static readonly float BallRadius = 0.11f;
    /// <summary>
    /// How far a head look-at target may sit above or below the head.
    /// </summary>
    public static readonly float BallDeltaYAboveHead = 0.5f;
    public static readonly float BallDeltaYBelowHead = 1.2f;

    /// <summary>
    /// Frame rate of the animation clips; frame numbers divided by it give seconds.
    /// </summary>
    public static readonly float FramePerSecond = 30f;

    /// <summary>
    /// Every base-layer state, upper-body state and blend parameter has a copy named with this
    /// suffix, so the same action can be started again while it still plays.
    /// </summary>
    public static readonly string DuplicateStateSuffix = "_Dup";
    /// <summary>
    /// Animator bool telling whether the copy (true) or the original state (false) was played
    /// last.
    /// </summary>
    public static readonly string ACDuplicateParameter = "IsDuplicate";

    /// <summary>
    /// Pitch size in metres: x runs across the pitch, z from goal to goal (goals at z = ±PitZLength/2).
    /// </summary>
    public static readonly float PitXLength = 68f;
    public static readonly float PitZLength = 110f;
    /// <summary>
    /// Half the distance between the goal posts, and the height of the crossbar, in metres.
    /// </summary>
    public static readonly float GoalPostHalfDistance = 3.66f;
    public static readonly float GoalCrossbarHeight = 2.44f;
}
