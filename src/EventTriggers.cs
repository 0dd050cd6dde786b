/*
 * Routes Unity UI input events from the event system into Lua functions named after each event,
 * such as "onPointerClick" or "onDrag", by calling CallLuaFunc with the event data.
 * LuaEventTrigger overrides every EventTrigger handler and forwards only the events whose Trig
 * flag is set. The classes after it each add one handler interface to LuaEventTriggerBase and
 * forward that single event every time it arrives. In both forms the first generic argument is the
 * concrete component type and the second is the handler's event data type.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// Sample on how to extend functionality. Might not be the best way of doing their. Just atempting idea
public class LuaEventTrigger : EventTrigger , ICapsUnityLuaBehavEx
{

	/// <summary>
	/// Opt-in switches, one per overridden handler, all false by default. A fresh component
	/// forwards nothing to Lua. Because each override returns before calling base, it also does not
	/// run the entries configured in EventTrigger's own list until the matching flag is set.
	/// </summary>
	public bool TrigBeginDrag = false;
	public bool TrigCancel = false;
	public bool TrigDeselect = false;
	public bool TrigDrag = false;
	public bool TrigDrop = false;
	public bool TrigEndDrag = false;
	public bool TrigInitializePotentialDrag = false;
	public bool TrigMove = false;
	public bool TrigPointerClick = false;
	public bool TrigPointerDown = false;
	public bool TrigPointerEnter = false;
	public bool TrigPointerExit = false;
	public bool TrigPointerUp = false;
	public bool TrigScroll = false;
	public bool TrigSelect = false;
	public bool TrigSubmit = false;
	public bool TrigUpdateSelected = false;


	/// <summary>
	/// Plain auto-property with no logic; nothing in this class reads or writes it, so its value is
	/// set from outside.
	/// </summary>
	public CapsUnityLuaBehav Major
	{
		get;
		set;
	}

	public override void OnBeginDrag(PointerEventData eventData)
	{
		// This class implements every handler interface, so the event system still picks this
		// object as the target even when the flag is off. Returning early does not hand the event
		// to a parent; for example, a parent ScrollRect would not receive the drag.
		if (TrigBeginDrag == false)
			return;
		// Base runs first, so EventTrigger's configured delegates for this event run before the
		// Lua function.
		base.OnBeginDrag(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onBeginDrag", eventData);
	}

	/// <summary>
	/// Cancel, deselect, select, submit and update-selected carry BaseEventData, move carries
	/// AxisEventData and the rest carry PointerEventData. The second generic argument follows the
	/// handler's parameter type.
	/// </summary>
	public override void OnCancel(BaseEventData eventData)
	{
		if (TrigCancel == false)
			return;
		base.OnCancel(eventData);
		this.CallLuaFunc<LuaEventTrigger, BaseEventData>("onCancel", eventData);
	}

	public override void OnDeselect(BaseEventData eventData)
	{
		if (TrigDeselect == false)
			return;
		base.OnDeselect(eventData);
		this.CallLuaFunc<LuaEventTrigger, BaseEventData>("onDeselect", eventData);
	}

	public override void OnDrag(PointerEventData eventData)
	{
		if (TrigDrag == false)
			return;
		base.OnDrag(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onDrag", eventData);
	}

	public override void OnDrop(PointerEventData eventData)
	{
		if (TrigDrop == false)
			return;
		base.OnDrop(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onDrop", eventData);
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		if (TrigEndDrag == false)
			return;
		base.OnEndDrag(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onEndDrag", eventData);
	}

	/// <summary>
	/// Unity sends this on press to an object that has a drag handler, which this class always has.
	/// With the flag on, it fires on every press even when no drag follows.
	/// </summary>
	public override void OnInitializePotentialDrag(PointerEventData eventData)
	{
		if (TrigInitializePotentialDrag == false)
			return;
		base.OnInitializePotentialDrag(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onInitializePotentialDrag", eventData);
	}

	/// <summary>
	/// Move events come from navigation input such as arrow keys or a gamepad while the object is
	/// selected, not from the pointer.
	/// </summary>
	public override void OnMove(AxisEventData eventData)
	{
		if (TrigMove == false)
			return;
		base.OnMove(eventData);
		this.CallLuaFunc<LuaEventTrigger, AxisEventData>("onMove", eventData);
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if (TrigPointerClick == false)
			return;
		base.OnPointerClick(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onPointerClick", eventData);
	}

	public override void OnPointerDown(PointerEventData eventData)
	{
		if (TrigPointerDown == false)
			return;
		base.OnPointerDown(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onPointerDown", eventData);
	}

	public override void OnPointerEnter(PointerEventData eventData)
	{
		if (TrigPointerEnter == false)
			return;
		base.OnPointerEnter(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onPointerEnter", eventData);
	}

	public override void OnPointerExit(PointerEventData eventData)
	{
		if (TrigPointerExit == false)
			return;
		base.OnPointerExit(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onPointerExit", eventData);
	}

	public override void OnPointerUp(PointerEventData eventData)
	{
		if (TrigPointerUp == false)
			return;
		base.OnPointerUp(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onPointerUp", eventData);
	}

	public override void OnScroll(PointerEventData eventData)
	{
		if (TrigScroll == false)
			return;
		base.OnScroll(eventData);
		this.CallLuaFunc<LuaEventTrigger, PointerEventData>("onScroll", eventData);
	}

	public override void OnSelect(BaseEventData eventData)
	{
		if (TrigSelect == false)
			return;
		base.OnSelect(eventData);
		this.CallLuaFunc<LuaEventTrigger, BaseEventData>("onSelect", eventData);
	}

	public override void OnSubmit(BaseEventData eventData)
	{
		if (TrigSubmit == false)
			return;
		base.OnSubmit(eventData);
		this.CallLuaFunc<LuaEventTrigger, BaseEventData>("onSubmit", eventData);
	}

	/// <summary>
	/// Update-selected is sent each frame to the selected object, so with this flag on the Lua
	/// function runs once per frame while the object stays selected.
	/// </summary>
	public override void OnUpdateSelected(BaseEventData eventData)
	{
		if (TrigUpdateSelected == false)
			return;
		base.OnUpdateSelected(eventData);
		this.CallLuaFunc<LuaEventTrigger, BaseEventData>("onUpdateSelected", eventData);
	}
}

/// <summary>
/// Single-event alternatives to LuaEventTrigger, with no flag to check. Each implements exactly one
/// handler interface, so the event system routes only that event here, and other events keep
/// bubbling to ancestors that handle them. Add one component for each event the script needs.
/// </summary>
public class LuaEventTriggerBeginDrag : LuaEventTriggerBase, IBeginDragHandler
{
	/// <summary>
	/// The first generic argument is this concrete class rather than LuaEventTriggerBase, the same
	/// pattern every class below follows.
	/// </summary>
	public void OnBeginDrag(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerBeginDrag, PointerEventData>("onBeginDrag", eventData);
	}
}
public class LuaEventTriggerCancel : LuaEventTriggerBase, ICancelHandler
{
	public void OnCancel(BaseEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerCancel, BaseEventData>("onCancel", eventData);
	}
}

public class LuaEventTriggerDeselect : LuaEventTriggerBase, IDeselectHandler
{
	public void OnDeselect(BaseEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerDeselect, BaseEventData>("onDeselect", eventData);
	}
}
/// <summary>
/// Drag is sent on each pointer move during a drag, so this Lua function can run many times within
/// one gesture.
/// </summary>
public class LuaEventTriggerDrag : LuaEventTriggerBase, IDragHandler
{
	public void OnDrag(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerDrag, PointerEventData>("onDrag", eventData);
	}
}
public class LuaEventTriggerDrop : LuaEventTriggerBase, IDropHandler
{
	public void OnDrop(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerDrop, PointerEventData>("onDrop", eventData);
	}
}
public class LuaEventTriggerEndDrag : LuaEventTriggerBase, IEndDragHandler
{
	public void OnEndDrag(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerEndDrag, PointerEventData>("onEndDrag", eventData);
	}
}
public class LuaEventTriggerInitializePotentialDrag : LuaEventTriggerBase, IInitializePotentialDragHandler
{
	public void OnInitializePotentialDrag(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerInitializePotentialDrag, PointerEventData>("onInitializePotentialDrag", eventData);
	}
}
/// <summary>
/// Fires only for navigation input while this object is the selected one.
/// </summary>
public class LuaEventTriggerMove : LuaEventTriggerBase, IMoveHandler
{
	public void OnMove(AxisEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerMove, AxisEventData>("onMove", eventData);
	}
}
public class LuaEventTriggerPointerClick : LuaEventTriggerBase, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerPointerClick, PointerEventData>("onPointerClick", eventData);
	}
}
public class LuaEventTriggerPointerDown : LuaEventTriggerBase, IPointerDownHandler
{
	public void OnPointerDown(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerPointerDown, PointerEventData>("onPointerDown", eventData);
	}
}
public class LuaEventTriggerPointerEnter : LuaEventTriggerBase, IPointerEnterHandler
{
	public void OnPointerEnter(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerPointerEnter, PointerEventData>("onPointerEnter", eventData);
	}
}
public class LuaEventTriggerPointerExit : LuaEventTriggerBase, IPointerExitHandler
{
	public void OnPointerExit(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerPointerExit, PointerEventData>("onPointerExit", eventData);
	}
}
public class LuaEventTriggerPointerUp : LuaEventTriggerBase, IPointerUpHandler
{
	public void OnPointerUp(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerPointerUp, PointerEventData>("onPointerUp", eventData);
	}
}
public class LuaEventTriggerScroll : LuaEventTriggerBase, IScrollHandler
{
	public void OnScroll(PointerEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerScroll, PointerEventData>("onScroll", eventData);
	}
}
/// <summary>
/// Select and deselect come from changes to the event system's current selection, not from pointer
/// position alone.
/// </summary>
public class LuaEventTriggerSelect : LuaEventTriggerBase, ISelectHandler
{
	public void OnSelect(BaseEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerSelect, BaseEventData>("onSelect", eventData);
	}
}
public class LuaEventTriggerSubmit : LuaEventTriggerBase, ISubmitHandler
{
	public void OnSubmit(BaseEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerSubmit, BaseEventData>("onSubmit", eventData);
	}
}
public class LuaEventTriggerUpdateSelected : LuaEventTriggerBase, IUpdateSelectedHandler
{
	/// <summary>
	/// Sent every frame while this object is selected, so the Lua function runs once per frame for
	/// as long as the selection lasts.
	/// </summary>
	public void OnUpdateSelected(BaseEventData eventData)
	{
		this.CallLuaFunc<LuaEventTriggerUpdateSelected, BaseEventData>("onUpdateSelected", eventData);
	}
}
