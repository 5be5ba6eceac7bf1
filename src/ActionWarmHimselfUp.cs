using UnityEngine;

/// <summary>
/// Sends the character to the nearest fire until its warmth reaches the maximum.
/// </summary>
public class ActionWarmHimselfUp : Action
{
	/// <summary>
	/// Set by the caller to start warming and cleared here on reaching full warmth.
	/// </summary>
	public bool m_IsWarmingUp;
    public ActionWarmHimselfUp()
    {
    }

    // _Object must be the array of fire transforms
    public new ActionStatus Init(Character _Character, ItemSlot _ItemSlot, object _Object)
    {
        
        if (_Object != null && _Object is Transform[] )
        {
            return base.Init(_Character, _ItemSlot, _Object);
        }
        return ActionStatus.Unsuccessful;
    }
    public override ActionStatus UpdateAction()
    {
        // Updates the character behaviour destination
        // For loop through _Object, which would be the array of fire transform locations
        if(m_Character.m_WarmthMeter.warmthUnits >= WarmthMeter.maxWarmth)
        {
			m_IsWarmingUp = false;
            return ActionStatus.Successful;
        }

        // Find the closest fire
        float dist = 0.0f;
        float minDist = float.MaxValue;
        // Assumes at least one fire; an empty array throws here.
        Transform closestFire = ((Transform[])m_ObjectInConsideration)[0];
        for (int idx = 0; idx < ((Transform[])m_ObjectInConsideration).Length; ++idx)
        {
            // Plain straight-line distance, ignoring obstacles; the first of any equally near
            // fires wins.
            dist = (((Transform[])m_ObjectInConsideration)[idx].position - m_Character.transform.position).magnitude;
            if (dist < minDist)
            {
                minDist = dist;
                closestFire = ((Transform[])m_ObjectInConsideration)[idx];
            }
        }

        // The destination is updated each tick, so a moving character keeps heading to whichever
        // fire is now nearest.
        m_Character.m_Destination = closestFire.position;

        return ActionStatus.Ongoing;
    }
}
