using UnityEngine;

/// <summary>
/// Base component that throttles AI decisions to one every m_TimeBetweenUpdates seconds.
/// </summary>
public abstract class CharacterBehaviour : MonoBehaviour
{
    protected Character m_Character;

    /// <summary>
    /// Zero runs AIUpdate every frame.
    /// </summary>
    public float m_TimeBetweenUpdates = 0.0f;
	public float m_TimeSinceLastUpdate = 0.0f;
	
    // In main thread, perform movement and task updates
	public abstract void AIUpdate();
	
    // Set up m_Character variable
	public void Start()
	{
        m_Character = GetComponent<Character>();
		// Starting at the current position keeps the character still until an action sets a
		// destination.
		m_Character.m_Destination = transform.position;
	}
	
    // Run AIUpdate once every m_TimeBetweenUpdates seconds
	public void Update()
	{
		// Reset each frame, as in NPC.Update, because Character.LateUpdate multiplies it down by coldness.
		m_Character.m_Speed = 1.5f;
		m_TimeSinceLastUpdate += Time.deltaTime;
		if (m_TimeSinceLastUpdate >= m_TimeBetweenUpdates)
		{
			// Reset to zero rather than subtracting the interval, so leftover time is dropped and
			// the interval can drift longer.
			m_TimeSinceLastUpdate = 0.0f;
			AIUpdate();	
		}
	}
}
