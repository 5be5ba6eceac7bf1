/*
 * Runs a scavenger's AI tick in priority order: a held harmonica is used and ends the tick.
 * Otherwise an active warm-up continues, low warmth starts one, or else the character heads for a
 * visible item or wanders. The warming flag is set here and cleared by the warm-up action at
 * maximum warmth.
 */
using UnityEngine;

public class CharacterBehaviourScavenge : CharacterBehaviour
{
    public Transform[] m_FireLocations;
    private ActionWander m_ActionWander;
    private ActionMoveTowardsNearbyObjects m_ActionMoveTowardsNearbyObjects;
    private ActionPickUpObject m_ActionPickUpObject;
    private ActionWarmHimselfUp m_ActionWarmHimselfUp;

	void Start ()
    {
        // base.Start must run first because it sets m_Character, which every Init below reads.
        base.Start();
        m_ActionWarmHimselfUp = new ActionWarmHimselfUp();
        m_ActionWarmHimselfUp.Init(m_Character, m_Character.m_ItemSlot, m_FireLocations);
        m_ActionPickUpObject = new ActionPickUpObject();
        m_ActionMoveTowardsNearbyObjects = new ActionMoveTowardsNearbyObjects();
        m_ActionMoveTowardsNearbyObjects.Init(m_Character, m_Character.m_ItemSlot, null);
        m_ActionWander = new ActionWander();
        m_ActionWander.Init(m_Character,m_Character.m_ItemSlot, null);
    }

    public override void AIUpdate()
    {
        if(m_Character.m_ItemSlot.hasItem())
        {
            switch(m_Character.m_ItemSlot.item().itemName)
            {
                case "harmonica":
                    m_Character.m_ItemSlot.item().use(m_Character);
                    return;
            }
        }

        if(m_ActionWarmHimselfUp.m_IsWarmingUp)
        {
            m_ActionWarmHimselfUp.UpdateAction();
        }
        else if(m_Character.m_WarmthMeter.warmthUnits < 6.0f)
        {
            // Only raises the flag, so the walk to the nearest fire begins on the next tick.
            m_ActionWarmHimselfUp.m_IsWarmingUp = true;
        }
        else if(m_ActionMoveTowardsNearbyObjects.UpdateAction() != ActionStatus.Successful)
        {
            // No nearby object was picked up this update, so wander.
            m_ActionWander.UpdateAction();

        }
    }

    
}
