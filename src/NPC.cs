/*
 * Drives an NPC through Action delegates: Update calls m_CurrentAction once m_TimeBetweenUpdates
 * seconds have built up, and each action sets the next one, often falling back to m_ActionHead.
 */
using UnityEngine;

public class NPC : MonoBehaviour
{
    public float m_TimeBetweenUpdates;
    private float m_TimeSinceLastUpdate;
	protected delegate void Action();
	public string m_CurrentBehaviourName;
	protected Action m_ActionHead;
	protected Action m_CurrentAction;
	public Character m_CharacterToInteractWith;
	public float m_Timer;
	public Transform m_House; //House of pile of cloth
	public Transform m_Fire; 
	protected Character m_Character;
    public ItemSlot m_ItemSlot;
    public Item m_ItemInConsideration;
	
	// Use this for initialization
	protected void Start () {
		m_Character = GetComponent<Character>();
        m_ItemSlot = m_Character.m_ItemSlot;
		
		m_Character.m_Destination = transform.position;
	}
	
	void Update(){
		// Reset every frame because Character.LateUpdate scales speed by warmth each frame, such
		// as 1.5 × 0.25 = 0.375 when freezing, which would otherwise compound.
		m_Character.m_Speed = 1.5f;
		
		m_TimeSinceLastUpdate += Time.deltaTime;

        if (m_TimeSinceLastUpdate >= m_TimeBetweenUpdates)
        {
            m_TimeSinceLastUpdate = 0f;
            m_CurrentAction();
        }
	}
}
