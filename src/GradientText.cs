using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    /// <summary>
    /// Colours text (or any UI graphic) with a vertical gradient given as colour points: a point at
    /// 0 is the top of the mesh, 1 the bottom; between points the colours blend, beyond the first
    /// and last they hold. It replaces the vertex colours.
    /// </summary>
    public class GradientText : BaseMeshEffect
    {
        private List<float> points = new List<float>();
        private List<Color> colors = new List<Color>();

        /// <summary>
        /// Clears the points; count is how many are about to be added.
        /// </summary>
        public void ResetPointColors(int count)
        {
            points = new List<float>(count);
            colors = new List<Color>(count);
        }

        /// <summary>
        /// Points are expected in increasing order.
        /// </summary>
        public void AddPointColors(float point, Color color)
        {
            points.Add(point);
            colors.Add(color);
            if (graphic != null)
            {
                graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            int count = vh.currentVertCount;
            if (count == 0 || points.Count == 0)
            {
                return;
            }

            UIVertex vertex = new UIVertex();
            float top = float.MinValue;
            float bottom = float.MaxValue;
            for (int i = 0; i < count; ++i)
            {
                vh.PopulateUIVertex(ref vertex, i);
                top = Mathf.Max(top, vertex.position.y);
                bottom = Mathf.Min(bottom, vertex.position.y);
            }

            float height = top - bottom;
            for (int i = 0; i < count; ++i)
            {
                vh.PopulateUIVertex(ref vertex, i);
                float t = height > 0 ? (top - vertex.position.y) / height : 0;
                vertex.color = Evaluate(t);
                vh.SetUIVertex(vertex, i);
            }
        }

        private Color Evaluate(float t)
        {
            if (t <= points[0])
            {
                return colors[0];
            }
            for (int i = 1; i < points.Count; ++i)
            {
                if (t <= points[i])
                {
                    return Color.Lerp(colors[i - 1], colors[i], (t - points[i - 1]) / (points[i] - points[i - 1]));
                }
            }
            return colors[colors.Count - 1];
        }
    }
}
