/*
 * Turns every vertex of the graphic's mesh about the mean of all vertex positions by progress
 * times 360 degrees around Z. Setting progress marks the vertices dirty, so the graphic rebuilds
 * its mesh and ModifyMesh runs again with the new angle.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UIExt
{
    /// <summary>
    /// Turns a UI graphic's vertices about their centre: progress 0 to 1 is one full turn
    /// anticlockwise.
    /// </summary>
    public class VerticesRotate : BaseMeshEffect
    {
        private float _progress;

        public float progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                if (graphic != null)
                {
                    graphic.SetVerticesDirty();
                }
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            int count = vh.currentVertCount;
            // An empty mesh returns here, which also keeps the division by count below from
            // dividing by zero.
            if (count == 0)
            {
                return;
            }

            UIVertex vertex = new UIVertex();
            Vector3 center = Vector3.zero;
            for (int i = 0; i < count; ++i)
            {
                vh.PopulateUIVertex(ref vertex, i);
                center += vertex.position;
            }
            center /= count;

            // Example: progress 0.25 gives a 90 degree turn, and progress 1 gives 360, which
            // leaves every vertex where it started.
            Quaternion rotation = Quaternion.Euler(0, 0, _progress * 360f);
            for (int i = 0; i < count; ++i)
            {
                vh.PopulateUIVertex(ref vertex, i);
                vertex.position = center + rotation * (vertex.position - center);
                vh.SetUIVertex(vertex, i);
            }
        }
    }
}
