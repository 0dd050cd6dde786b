using UnityEngine;

/// <summary>
/// Small numeric and geometric helpers shared by the action layer.
/// </summary>
public static class ActionUtils
{
    /// <summary>
    /// Floats closer than this compare as equal (1 ms for times).
    /// </summary>
    public static readonly float EPSILON = 0.001f;
    /// <summary>
    /// Radius of the goal posts and crossbar.
    /// </summary>
    private static readonly float GOAL_FRAME_RADIUS = 0.06f;

    /// <summary>
    /// Returns -1, 0 or 1 as a is less than, about equal to, or greater than b.
    /// </summary>
    public static int CmpF(float a, float b)
    {
        float diff = a - b;
        if (diff > EPSILON) return 1;
        if (diff < -EPSILON) return -1;
        return 0;
    }

    /// <summary>
    /// Rounds value to the nearest multiple of step, e.g. 1.23 with step 0.1 gives 1.2.
    /// </summary>
    public static float RoundWithMinStep(float value, float step)
    {
        return (float)System.Math.Round(value / step) * step;
    }

    /// <summary>
    /// Signed angle in degrees from from to to on the ground plane, positive turning right
    /// (clockwise seen from above), in -180..180.
    /// </summary>
    public static float CalculateRotationAngle(Vector3 from, Vector3 to)
    {
        float cross = from.z * to.x - from.x * to.z;
        float dot = from.x * to.x + from.z * to.z;
        return Mathf.Atan2(cross, dot) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// A shot aimed above half the crossbar height is a high shot.
    /// </summary>
    public static bool IsShootHigh(float endY)
    {
        return endY > Constants.GoalCrossbarHeight * 0.5f;
    }

    /// <summary>
    /// Moves a shot's end point on the goal line so the ball passes clear of the posts and the
    /// crossbar, on the side of the frame it was already on, and keeps it above the ground. The
    /// goal-line coordinate (z) is kept.
    /// </summary>
    public static Vector3 AdjustGoalEndPosition(Vector3 position)
    {
        float clearance = Constants.BallRadius + GOAL_FRAME_RADIUS;
        float half = Constants.GoalPostHalfDistance;
        float bar = Constants.GoalCrossbarHeight;
        bool inside = Mathf.Abs(position.x) < half && position.y < bar;
        float side = position.x < 0 ? -1f : 1f;
        if (Mathf.Abs(Mathf.Abs(position.x) - half) < clearance && position.y < bar + clearance)
        {
            position.x = side * (inside ? half - clearance : half + clearance);
        }
        if (Mathf.Abs(position.y - bar) < clearance && Mathf.Abs(position.x) < half + clearance)
        {
            position.y = inside ? bar - clearance : bar + clearance;
        }
        position.y = Mathf.Max(position.y, Constants.BallRadius);
        return position;
    }
}
