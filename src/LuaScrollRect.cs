/*
 * Routes ScrollRect's drag callbacks, per-frame LateUpdate and content moves to Lua functions by
 * name. The overrides never call base, so stock scrolling runs only when Lua calls the matching
 * base-prefixed method.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LuaScrollRect : ScrollRect, ICapsUnityLuaBehavEx
{
    public CapsUnityLuaBehav Major { get; set; }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        this.CallLuaFunc("onBeginDrag", eventData);
    }

    public void baseOnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        this.CallLuaFunc("onDrag", eventData);
    }

    public void baseOnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        this.CallLuaFunc("onEndDrag", eventData);
    }

    public void baseOnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
    }

    /// <summary>
    /// Stock LateUpdate applies inertia, elasticity and scrollbar sync each frame, so Lua must call
    /// baseLateUpdate to keep them.
    /// </summary>
    protected override void LateUpdate()
    {
        this.CallLuaFunc("lateUpdate");
    }

    public void baseLateUpdate()
    {
        base.LateUpdate();
    }

    public void baseSetContentAnchoredPosition(Vector2 position)
    {
        base.SetContentAnchoredPosition(position);
    }

    /// <summary>
    /// ScrollRect moves content through this during drags and inertia, so Lua sees each proposed
    /// position first.
    /// </summary>
    protected override void SetContentAnchoredPosition(Vector2 position)
    {
        this.CallLuaFunc("setContentAnchoredPosition", position);
    }
}
