// Stand-in for the Unity engine: RectTransform (anchored position and size, pivot at the centre) and Canvas.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        Vector3 m_AnchoredPosition3D;

        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition
        {
            get { return m_AnchoredPosition3D; }
            set { m_AnchoredPosition3D = new Vector3(value.x, value.y, m_AnchoredPosition3D.z); }
        }
        public Vector3 anchoredPosition3D { get { return m_AnchoredPosition3D; } set { m_AnchoredPosition3D = value; } }

        // The rectangle in its own space; anchors are taken as together, so its size is sizeDelta.
        public Rect rect { get { return new Rect(-sizeDelta.x * 0.5f, -sizeDelta.y * 0.5f, sizeDelta.x, sizeDelta.y); } }
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
    }
}
