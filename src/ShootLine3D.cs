using UnityEngine;

/// <summary>
/// Draws a shot's flight line in the 3D scene as a ribbon mesh.
/// </summary>
public class ShootLine3D : MonoBehaviour
{
    /// <summary>
    /// Width of the ribbon in world units.
    /// </summary>
    public const float LineWidth = 0.1f;

    /// <summary>
    /// Builds the line through the first count points into the MeshFilter of trans: a ribbon
    /// LineWidth wide, turned sideways in the horizontal plane, each point's pair of vertices coloured
    /// with its entry of colors. With worldSpace the points are world positions, otherwise they are
    /// in the space of trans.
    /// </summary>
    public static void CreateLineMesh(Transform trans, Vector3[] points, int count, Color[] colors, bool worldSpace)
    {
        Vector3[] vertices = new Vector3[count * 2];
        Color[] vertexColors = new Color[count * 2];
        int[] triangles = new int[Mathf.Max(count - 1, 0) * 6];

        for (int i = 0; i < count; ++i)
        {
            Vector3 p = worldSpace ? trans.InverseTransformPoint(points[i]) : points[i];
            Vector3 prev = worldSpace ? trans.InverseTransformPoint(points[Mathf.Max(i - 1, 0)]) : points[Mathf.Max(i - 1, 0)];
            Vector3 next = worldSpace ? trans.InverseTransformPoint(points[Mathf.Min(i + 1, count - 1)]) : points[Mathf.Min(i + 1, count - 1)];
            Vector3 side = Vector3.Cross(Vector3.up, next - prev).normalized * (LineWidth * 0.5f);

            vertices[i * 2] = p - side;
            vertices[i * 2 + 1] = p + side;
            vertexColors[i * 2] = colors[i];
            vertexColors[i * 2 + 1] = colors[i];

            if (i + 1 < count)
            {
                int t = i * 6;
                triangles[t] = i * 2;
                triangles[t + 1] = i * 2 + 2;
                triangles[t + 2] = i * 2 + 1;
                triangles[t + 3] = i * 2 + 1;
                triangles[t + 4] = i * 2 + 2;
                triangles[t + 5] = i * 2 + 3;
            }
        }

        Mesh mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.colors = vertexColors;
        mesh.triangles = triangles;
        mesh.RecalculateBounds();
        trans.GetComponent<MeshFilter>().mesh = mesh;
    }
}
