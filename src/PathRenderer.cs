using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A finger path in canvas design units (origin at the canvas's lower left), drawn through a
/// LineRenderer on the canvas. While points are added it sums how far the path has turned and
/// notes whether it has crossed itself.
/// </summary>
public class PathRenderer
{
    private LineRenderer lineRenderer;
    private Transform canvas;
    private List<Vector2> points = new List<Vector2>();

    public PathRenderer(LineRenderer lineRenderer, Transform canvas)
    {
        this.lineRenderer = lineRenderer;
        this.canvas = canvas;
    }

    public List<Vector2> Points
    {
        get { return points; }
    }

    /// <summary>
    /// Signed sum of the turns between consecutive segments, in radians (left turns positive).
    /// </summary>
    public float AccumulatedAngle { get; private set; }

    public bool IsSelfIntersect { get; private set; }

    /// <summary>
    /// Empties the path and the drawn line.
    /// </summary>
    public void Reset()
    {
        points.Clear();
        AccumulatedAngle = 0;
        IsSelfIntersect = false;
        UpdateLines();
    }

    /// <summary>
    /// A point equal to the last one is dropped, so every segment has a direction.
    /// </summary>
    public void AddPoint(Vector2 point)
    {
        int count = points.Count;
        if (count > 0 && points[count - 1] == point)
        {
            return;
        }

        if (count >= 2)
        {
            Vector2 last = points[count - 1];
            Vector2 previous = last - points[count - 2];
            Vector2 next = point - last;
            AccumulatedAngle += Mathf.Atan2(GeometryUtil.Cross(previous, next), Vector2.Dot(previous, next));

            // The new segment against every earlier one that does not share its start point.
            for (int i = 0; i + 2 < count; ++i)
            {
                if (SegmentsCross(points[i], points[i + 1], last, point))
                {
                    IsSelfIntersect = true;
                }
            }
        }

        points.Add(point);
    }

    /// <summary>
    /// Hands the points to the LineRenderer as world positions on the canvas.
    /// </summary>
    public void UpdateLines()
    {
        Rect rect = canvas.GetComponent<RectTransform>().rect;
        lineRenderer.positionCount = points.Count;
        for (int i = 0; i < points.Count; ++i)
        {
            lineRenderer.SetPosition(i, canvas.TransformPoint(new Vector3(points[i].x + rect.x, points[i].y + rect.y, 0)));
        }
    }

    private static bool SegmentsCross(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
    {
        float d1 = GeometryUtil.Cross(b - a, c - a);
        float d2 = GeometryUtil.Cross(b - a, d - a);
        float d3 = GeometryUtil.Cross(d - c, a - c);
        float d4 = GeometryUtil.Cross(d - c, b - c);
        return d1 * d2 < 0 && d3 * d4 < 0;
    }
}
