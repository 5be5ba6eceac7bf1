/*
 * Adds a ready flag to items; ending use also unreadies, which clears both the ready flag and
 * inUse.
 */
using UnityEngine;

public abstract class Readyable : Item
{
	protected bool itemIsReady;
    protected Readyable() 
	{}
	
	public bool isReady()
	{
		return itemIsReady;
	}
	
	public virtual void ready()
	{
		itemIsReady = true;
	}
	
	public virtual void unready()
	{
		itemIsReady = false;
		inUse = false;
	}
	
	public override void endUse()
	{
		base.endUse();
		unready();
	}
}
