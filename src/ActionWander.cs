/*
 * Once the character is within 2 units of its destination, this picks a new one up to 5 units away
 * on the x-z plane. It always reports Ongoing.
 */
using UnityEngine;

public class ActionWander : Action {
	public ActionWander() {
	}
	
	
	public override ActionStatus UpdateAction() {
		// Updates the character behaviour destination
		if ((m_Character.m_Destination - m_Character.transform.position).magnitude < 2.0f)
		{
			Vector2 circleVector = Random.insideUnitCircle * 5;
			Vector3 direction = m_Character.m_Destination;
			direction.x += circleVector.x;
			direction.z += circleVector.y;
			m_Character.setDestination(direction);
		}
		
		return ActionStatus.Ongoing;
	}
}
