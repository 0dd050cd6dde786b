// Stand-in for the Unity engine: UnityEngine.UI (ScrollRect drag, Selectable, mesh effects) and the UI vertex/text structs. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color color;
    }

    public struct UICharInfo { }

    public struct UILineInfo
    {
        public int height;
    }
}

namespace UnityEngine.UI
{
    public interface ILayoutElement { }

    public class Selectable : UIBehaviour { }

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        /// <summary>
        /// Does nothing, so mesh effects never run from it, while Unity marks the graphic for a
        /// rebuild that calls each effect's ModifyMesh.
        /// </summary>
        public virtual void SetVerticesDirty() { }
    }

    // The UI mesh under construction: its vertices.
    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public int currentVertCount { get { return m_Verts.Count; } }
        public void Clear() { m_Verts.Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { m_Verts[i] = vertex; }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected Graphic graphic { get { return GetComponent<Graphic>(); } }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    // Dragging moves content by the pointer's travel since the drag began (no inertia, no elasticity).
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        Vector2 m_PointerStart;
        Vector2 m_ContentStart;
        bool m_Dragging;

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            // Takes the screen position as it is and accepts any button, while Unity's ScrollRect
            // ignores drags not made with the left button and first converts the pointer into the
            // viewport's local space.
            m_PointerStart = eventData.position;
            m_ContentStart = content != null ? content.anchoredPosition : Vector2.zero;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || content == null) return;
            Vector2 position = m_ContentStart + (eventData.position - m_PointerStart);
            if (!horizontal) position.x = content.anchoredPosition.x;
            if (!vertical) position.y = content.anchoredPosition.y;
            SetContentAnchoredPosition(position);
        }

        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }

        protected virtual void LateUpdate() { }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (content != null) content.anchoredPosition = position;
        }
    }
}
