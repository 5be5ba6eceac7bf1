/*
 * Base for character actions: Init binds the character, item slot and optional target, and
 * subclasses report progress through UpdateAction.
 */
using UnityEngine;

public abstract class Action {
	protected Character m_Character;
	protected ItemSlot m_ItemSlot;
	public object m_ObjectInConsideration;
	
	public abstract ActionStatus UpdateAction();
	
	public ActionStatus Init(Character _Character, ItemSlot _ItemSlot, object _Object) {
		m_Character = _Character;
		m_ItemSlot = _ItemSlot;
		m_ObjectInConsideration = _Object;
		
		return ActionStatus.Successful;
	}
}
