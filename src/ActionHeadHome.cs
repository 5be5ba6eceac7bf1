/*
 * Performs no work and reports success on every call.
 */
using System;
using UnityEngine;

public class ActionHeadHome : Action
{
	public ActionHeadHome()
	{
	}

	public override ActionStatus UpdateAction()
	{
	    return ActionStatus.Successful;	
	}
}
