using UnityEngine;

/// <summary>
/// Ball-flight curves. The (start, end, percent) curves give start at percent 0 and end at
/// percent 1; duration is the flight time in seconds. The time-based ones (x0, v0, a, t) are
/// plain kinematics. Gravity values may be given with either sign; their magnitude pulls down.
/// </summary>
public static class EaseType
{
    private static readonly float GRAVITY = 9.81f;
    /// <summary>
    /// Speed loss per second of a ground pass rolling on the grass.
    /// </summary>
    private static readonly float ROLLING_DRAG = 0.8f;
    /// <summary>
    /// Peak height of a lob above the straight line between its ends.
    /// </summary>
    private static readonly float LOB_HEIGHT = 3f;
    /// <summary>
    /// The drop of an unloaded ball reaches the ground at this part of the flight and then
    /// bounces once to a quarter of its drop height.
    /// </summary>
    private static readonly float DROP_BOUNCE_PERCENT = 0.6f;

    public static float linear(float start, float end, float percent)
    {
        return start + (end - start) * percent;
    }

    /// <summary>
    /// Fast start that slows to a stop at the end.
    /// </summary>
    public static float easeOutQuart(float start, float end, float percent)
    {
        float q = 1f - percent;
        return start + (end - start) * (1f - q * q * q * q);
    }

    /// <summary>
    /// Falls from start with growing speed to the ground, bounces once a little and comes down at
    /// end.
    /// </summary>
    public static float easeDropBounceOnce_Small(float start, float end, float percent)
    {
        float ground = Constants.BallRadius;
        if (percent < DROP_BOUNCE_PERCENT)
        {
            float p = percent / DROP_BOUNCE_PERCENT;
            return start + (ground - start) * p * p;
        }
        float q = (percent - DROP_BOUNCE_PERCENT) / (1f - DROP_BOUNCE_PERCENT);
        float bounceHeight = Mathf.Max(start - ground, 0f) * 0.25f;
        return linear(ground, end, q) + bounceHeight * 4f * q * (1f - q);
    }

    /// <summary>
    /// Arcs up from start and drops onto end, peaking LOB_HEIGHT above the line between them.
    /// </summary>
    public static float easeYCurve_Drop(float start, float end, float percent)
    {
        return linear(start, end, percent) + LOB_HEIGHT * 4f * percent * (1f - percent);
    }

    /// <summary>
    /// A rolling ball: speed falls in proportion to itself, so a longer pass slows more.
    /// </summary>
    public static float easeVariablyRetardedMotion(float start, float end, float percent, float duration)
    {
        return start + (end - start) * DragFraction(percent, -ROLLING_DRAG * duration);
    }

    /// <summary>
    /// Height above the ball's resting height during a ground pass: a low hop that grows with the
    /// distance, up to 0.2 m, and is back on the ground at both ends.
    /// </summary>
    public static float easeUniformlyHeight(float percent, float duration, float distance)
    {
        float hop = Mathf.Min(0.01f * distance, 0.2f);
        return hop * 4f * percent * (1f - percent);
    }

    /// <summary>
    /// Uniform deceleration: acceleration 0 is linear, 1 comes to rest exactly at end (values are
    /// clamped to that range so the ball never runs back).
    /// </summary>
    public static float easeUniformlyRetardedMotionForDribble(float start, float end, float percent, float acceleration)
    {
        float k = Mathf.Clamp01(Mathf.Abs(acceleration));
        return start + (end - start) * ((1f + k) * percent - k * percent * percent);
    }

    /// <summary>
    /// Air drag: speed decays by e^(k t) with k below 0 (e.g. -0.65), so the ball slows along the
    /// flight.
    /// </summary>
    public static float easeWindDragMove(float start, float end, float percent, float duration, float k)
    {
        return start + (end - start) * DragFraction(percent, k * duration);
    }

    /// <summary>
    /// Drag move that touches the ground once: at bounceTime (part of the flight, 0..1) the ball
    /// has covered bounceOffset (part of the distance, 0..1); both stretches slow with air drag.
    /// </summary>
    public static float easeWindDragMoveBounceOnce(float start, float end, float percent, float duration, float bounceTime, float bounceOffset)
    {
        if (bounceTime <= 0f || bounceTime >= 1f)
        {
            return easeWindDragMove(start, end, percent, duration, -0.65f);
        }
        float bounce = linear(start, end, Mathf.Clamp01(bounceOffset));
        if (percent < bounceTime)
        {
            return easeWindDragMove(start, bounce, percent / bounceTime, duration * bounceTime, -0.65f);
        }
        return easeWindDragMove(bounce, end, (percent - bounceTime) / (1f - bounceTime), duration * (1f - bounceTime), -0.65f);
    }

    /// <summary>
    /// Height of a ball launched upward at v0 from y0 under gravity, at time percent * duration.
    /// </summary>
    public static float easeVariablyRetardedVerticalUpwardProjectile(float y0, float v0, float percent, float duration, float gravity)
    {
        return Projectile(y0, v0, Mathf.Abs(gravity), percent * duration);
    }

    /// <summary>
    /// Launched from start at v0, lands on the ground at bounceTime (part of the flight), leaves it
    /// again at v0Bounce and comes down at end. Each arc is corrected linearly so it meets its
    /// end points exactly even when the speeds do not quite fit.
    /// </summary>
    public static float easeVariablyRetardedVerticalUpwardProjectileBounceOnce(float start, float end, float percent, float duration, float bounceTime, float v0, float v0Bounce, float gravity)
    {
        float g = Mathf.Abs(gravity);
        float ground = Constants.BallRadius;
        float tBounce = Mathf.Clamp01(bounceTime) * duration;
        float t = percent * duration;
        if (t < tBounce)
        {
            float miss = ground - Projectile(start, v0, g, tBounce);
            return Projectile(start, v0, g, t) + miss * t / tBounce;
        }
        float rest = duration - tBounce;
        if (rest <= 0f)
        {
            return end;
        }
        float t2 = t - tBounce;
        float missEnd = end - Projectile(ground, v0Bounce, g, rest);
        return Projectile(ground, v0Bounce, g, t2) + missEnd * t2 / rest;
    }

    /// <summary>
    /// Quadratic Bezier from start through control to end, run along with air drag.
    /// </summary>
    public static float easeBezierCurveWithWindDrag(float start, float control, float end, float percent, float duration)
    {
        float q = DragFraction(percent, -0.65f * duration);
        float r = 1f - q;
        return r * r * start + 2f * r * q * control + q * q * end;
    }

    public static Vector3 easeBezierCurve(Vector3 start, Vector3 control, Vector3 end, float percent)
    {
        float r = 1f - percent;
        return r * r * start + 2f * r * percent * control + percent * percent * end;
    }

    public static float easeUniformlyAccelerationLinearMotion(float x0, float v0, float acceleration, float time)
    {
        return x0 + v0 * time + 0.5f * acceleration * time * time;
    }

    /// <summary>
    /// Slows at |acceleration| against the motion and stays where it comes to rest.
    /// </summary>
    public static float easeUniformlyRetardedMotion(float x0, float v0, float acceleration, float time)
    {
        float a = Mathf.Abs(acceleration);
        if (a > 0f)
        {
            time = Mathf.Min(time, Mathf.Abs(v0) / a);
        }
        return x0 + v0 * time - 0.5f * Mathf.Sign(v0) * a * time * time;
    }

    /// <summary>
    /// Height under standard gravity from y0 at upward speed v0; once down on floorY it stays
    /// there.
    /// </summary>
    public static float easeFixedVerticalUpwardProjectile(float y0, float floorY, float v0, float time)
    {
        float y = Projectile(y0, v0, GRAVITY, time);
        float apexTime = v0 / GRAVITY;
        return time > apexTime && y < floorY ? floorY : y;
    }

    private static float Projectile(float y0, float v0, float g, float t)
    {
        return y0 + v0 * t - 0.5f * g * t * t;
    }

    /// <summary>
    /// Part of the distance covered at percent when speed decays as e^(k p); k = 0 is linear.
    /// </summary>
    private static float DragFraction(float percent, float k)
    {
        if (Mathf.Abs(k) < 1e-4f)
        {
            return percent;
        }
        return (1f - (float)System.Math.Exp(k * percent)) / (1f - (float)System.Math.Exp(k));
    }
}
