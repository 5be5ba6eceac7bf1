using UnityEngine;
using System.Collections;

/// <summary>
/// Behaviour states are methods; each sets m_CurrentAction to itself or to the next state, and
/// NPC.Update calls the current one every m_TimeBetweenUpdates seconds. m_ActionHead is the state
/// to fall back to.
/// </summary>
public class GermanSoldier : NPC
{
    public string m_ItemToLookFor;
	public Vector3 m_PreviousWanderLocation; //When wandering use this as where the previous location was and don't allow the soldier to move outside the zone. 
	public Transform m_NpcLimit; // use this location as starting point for boundaries
	public AudioClip[] m_AudioWhileWandering = new AudioClip[1];
	public AudioClip[] m_AudioWhileFollowing = new AudioClip[1];
	public AudioClip[] m_AudioWhileAtFire = new AudioClip[1];
	public AudioClip m_ActiveClip;
	public int m_AudioMinInterval;
	public int m_AudioMaxInterval;
	public float wanderDistance = 30.0f;
	public bool m_IsWandering;
	public string m_AnimationToPlayAtFire;
	public bool m_GivenAnItem;
	
	// Use this for initialization
	void Awake () {
		// Awake calls the base Start by hand so m_Character and m_ItemSlot exist before the
		// collider and state setup below use them.
		Start();
		
		if (m_IsWandering){ //Wander around
			// Wanderers start in WanderAround; the rest sit still and wait for an item in
			// AreThereItemsNearby.
			m_ActionHead = m_CurrentAction = WanderAround;
		}else{
			m_ActionHead = m_CurrentAction = AreThereItemsNearby;
			m_Character.m_SittingDown= true;
			if(m_Character.m_Praying){
				// Sitting collider: praying poses are taller and lean forward, so the center
				// shifts in z as well.
				CapsuleCollider collider = GetComponent<CapsuleCollider>();
				collider.height = 1.6f;
				collider.center = new Vector3(0, -0.27f, 0.378f);
			}else{
				CapsuleCollider collider = GetComponent<CapsuleCollider>();
				collider.height = 1.0f;
				collider.center = new Vector3(0, -0.43f, 0);
			}
		}
		
		m_PreviousWanderLocation = transform.position;
		// Only index 0 is read here, so m_AudioWhileWandering must hold at least one clip or this
		// throws.
		m_ActiveClip = m_AudioWhileWandering[0];
		StartCoroutine(PlayAudioAtRandomIntervals());
		// Throws if no object named "NPC Limit" is in the scene.
		m_NpcLimit = GameObject.Find("NPC Limit").transform; //Boundaries between NPC 
	}
	
	/// <summary>
	/// Runs for the NPC's lifetime. The next clip is picked after each play, from the group
	/// matching the current state. The wait covers the clip length plus a random gap. Example: min
	/// 3, max 6, clip 2s gives a wait between 5 and about 9 seconds, since the int Range excludes
	/// max.
	/// </summary>
	public IEnumerator PlayAudioAtRandomIntervals() {
		
		while (true) {
			// Random.Range with ints never returns m_AudioMaxInterval itself; Random.value adds 0
			// to 1 second on top.
			yield return new WaitForSeconds(Random.Range(m_AudioMinInterval, m_AudioMaxInterval) + Random.value + m_ActiveClip.length);
			m_Character.m_NpcAudio.PlayOneShot(m_ActiveClip);
			
			if (m_CurrentAction == FollowCharacter || m_CurrentAction == IsFireNearby || m_CurrentAction == HeadHome) {
				m_ActiveClip = m_AudioWhileFollowing[Random.Range(0, m_AudioWhileFollowing.Length)];
			} else if (m_CurrentAction == WarmUpAtHome) {
				m_ActiveClip = m_AudioWhileAtFire[Random.Range(0, m_AudioWhileAtFire.Length)];
			} else {
				m_ActiveClip = m_AudioWhileWandering[Random.Range(0, m_AudioWhileWandering.Length)];
			}
		}
	}
	
	public void WanderAround() {
		m_CurrentBehaviourName = "WanderAround";
		m_CurrentAction = WanderAround;
		
		// A new point is chosen only once the current destination is nearly reached, so the
		// soldier walks each leg fully.
		if((m_Character.m_Destination - transform.position).magnitude < 2.5f){ // if NPC is within threshold of the destination
			m_PreviousWanderLocation = transform.position;
			// The offset is 4 to 7 units from the current destination in the horizontal plane;
			// setDestination then moves y onto the terrain.
			Vector2 circleCoordinates = Random.insideUnitCircle * (Random.Range(4, 6) + Random.value); //Get random point within unit radius
			Vector3 destination = m_Character.m_Destination;
			destination.x += circleCoordinates.x;
			destination.z += circleCoordinates.y;
			
			m_Character.setDestination(destination);
			
			//1. Check if NPC can see destination position. 
			//2. Check limit of location
			
			if (!m_Character.CanSee(m_Character.m_Destination + Vector3.up * 0.25f) || ((m_NpcLimit.position - m_Character.m_Destination).magnitude > wanderDistance)) {
				//If he can't see it go back to where you previously were.
				m_Character.setDestination(m_PreviousWanderLocation);
			}
			
		}
		// Each wander tick hands control to the item search; that search falls through to AmIAlone
		// and then back to m_ActionHead.
		m_CurrentAction = AreThereItemsNearby;
	}
	
	public void AmIAlone(){
		
		m_CurrentBehaviourName = "AmIAlone";
		m_CurrentAction = AmIAlone;
		
		// m_GivenAnItem is consumed here, so a given item is judged only once.
		if(m_GivenAnItem){ // Has the player given the item? The value is set from takeItem
			m_GivenAnItem = false;
			// Undoes the m_TimeBetweenUpdates++ in takeItem, so the AmIAlone tick after a gift
			// comes one step later.
			m_TimeBetweenUpdates--;
			// An empty m_ItemToLookFor means no item is wanted; the gift is always dropped.
			if(m_ItemToLookFor == string.Empty){ //if it doesn't matter what the item is just drop it.
				m_ItemSlot.drop();
			}else{ // Does the player have the right item?		
				if(m_ItemSlot.item().getType() == m_ItemToLookFor){ 
					//If so take it and then proceed into following the player
					CapsuleCollider collider = GetComponent<CapsuleCollider>();
					collider.height = 1.6f;
					collider.center = new Vector3(0, -0.09f, 0);
					// Another soldier already follows the player, so this one keeps the item but
					// stays in its base state.
					if(GameObject.Find("Player").GetComponent<PlayerCharacter>().m_IsBeingFollowed){
						m_CurrentAction = m_ActionHead;
					}else{
						// Claims the player, as a soldier who fetched his item does below.
						m_CharacterToInteractWith = GameObject.Find("Player").GetComponent<PlayerCharacter>();
						((PlayerCharacter)m_CharacterToInteractWith).m_IsBeingFollowed = true;
						m_Character.m_StuckInPlace = false;
						m_Character.m_SittingDown = false;
						m_CurrentAction = FollowCharacter;
					}
					return;
				}else{ //If not then drop it.
					m_ItemSlot.drop();
					m_CharacterToInteractWith= null;
				}
			}
		}
		
		
		
		//Check if we can see the player.
		foreach(GameObject go in m_Character.m_VisibleObjects){
			if(go != null && go.tag == "Player"){
				m_CharacterToInteractWith = go.GetComponent<PlayerCharacter>();
				
				//If we have an item 
				if(m_Character.m_ItemSlot.hasItem() || m_ItemToLookFor == string.Empty){ //Or it doesn't matter what the item is!!!
					
					//stop and see if the player is trying to follow anyone, if so stop trying to follow him. 
					if(((PlayerCharacter)m_CharacterToInteractWith).m_IsBeingFollowed ){
						m_CharacterToInteractWith = null;
						m_CurrentAction = m_ActionHead;
						return;
					}else{ //if the player is not being followed by anyone but we are far away from him. Just give up
						// Only seated soldiers give up beyond 3 units; wanderers follow from
						// anywhere they can see the player.
						if(!m_IsWandering){
							if((m_CharacterToInteractWith.transform.position - transform.position).magnitude > 3f){
								m_CharacterToInteractWith = null;
								m_CurrentAction = m_ActionHead;
								return;
							}
						}
					}
					
					//If player is not being followed by anyone, start following him!
					((PlayerCharacter)m_CharacterToInteractWith).m_IsBeingFollowed = true;
					m_CurrentAction = FollowCharacter;
					m_Character.m_SittingDown = false;
					CapsuleCollider collider = GetComponent<CapsuleCollider>();
					collider.height = 1.6f;
					collider.center = new Vector3(0, -0.09f, 0);
				}else{ //Track the player first
					m_CurrentAction = TrackCharacter;
				}
				
				return;
			}
		}
		
		m_CurrentAction = m_ActionHead;
	}
	
	public void TrackCharacter(){
		m_CurrentBehaviourName = "Track Character";
		m_CurrentAction = TrackCharacter;
		
		// Turns to watch the player without walking, until the player is more than 5 units away.
		m_Character.m_StuckInPlace = true;
		m_Character.m_DestinationTransform = m_CharacterToInteractWith.transform;
		
		if((transform.position - m_CharacterToInteractWith.transform.position).magnitude > 5f){
			m_Character.m_StuckInPlace = false;
			m_Character.m_DestinationTransform = null;
			m_Character.m_Destination = m_Character.transform.position;
			m_CurrentAction = m_ActionHead;
			return;
		}

		// Tracking also looks for the wanted item, and may leave this state for the pickup states.
		AreThereItemsNearby();
	}
	
	public void FollowCharacter(){
		m_CurrentBehaviourName = "Follow Character";
		m_CurrentAction = FollowCharacter;
		
		// IsFireNearby runs first and may switch to HeadHome and clear the follow lock before the
		// follow checks below.
		IsFireNearby();

		// IsFireNearby dereferences m_CharacterToInteractWith before this null check, so a null
		// here throws first.
		if(m_CharacterToInteractWith == null){
			m_CurrentAction = m_ActionHead;
			return;
		}
		
		m_Character.m_Destination = m_CharacterToInteractWith.transform.position;
		
		// Stops within 1.5 units so the soldier does not walk into the player, and drops the
		// follow beyond 5 units.
		if((transform.position - m_Character.m_Destination).magnitude < 1.5f){
			m_Character.m_Destination = transform.position;
		}else if((transform.position - m_Character.m_Destination).magnitude > 5f){
			((PlayerCharacter)m_CharacterToInteractWith).m_IsBeingFollowed = false;
			m_CharacterToInteractWith = null;
			m_CurrentAction = m_ActionHead;
			return;
		}
	}
	
	public void IsFireNearby(){
		m_CurrentBehaviourName = "Is Fire Nearby";
		m_CurrentAction = IsFireNearby;
		
		if((transform.position - m_Fire.transform.position).magnitude < 3f){
			((PlayerCharacter)m_CharacterToInteractWith).m_IsBeingFollowed = false;
			HeadHome();
		}else{
			m_CurrentAction = FollowCharacter;
		}
	}
	
	public void HeadHome(){
		m_CurrentBehaviourName = "HeadHome";
		m_CurrentAction = HeadHome;
		
		m_Character.m_Destination = m_House.position;
		
		// Arriving within 0.5 units of m_House counts the soldier as saved once, because
		// WarmUpAtHome then replaces this state for good.
		if((m_Character.m_Destination - transform.position).magnitude < 0.5f){
			((PlayerCharacter)m_CharacterToInteractWith).m_IsBeingFollowed = false;
			m_CharacterToInteractWith = null;
			
			m_Character.m_WarmthMeter.warm = true;
			GlobalVars.numSaved++;
			WarmUpAtHome();
		}
	}
	
	/// <summary>
	/// Final state: it re-applies the seated collider, freezes in place and faces the fire on every
	/// tick. Gifts are refused here (see the mouse handlers).
	/// </summary>
	public void WarmUpAtHome(){
		m_CurrentBehaviourName = "WarmUpAtHome";
		m_CurrentAction = WarmUpAtHome;
		
		if(m_Character.m_Praying){
			CapsuleCollider collider = GetComponent<CapsuleCollider>();
			collider.height = 1.6f;
			collider.center = new Vector3(0, -0.27f, 0.378f);
		}else{
			CapsuleCollider collider = GetComponent<CapsuleCollider>();
			collider.height = 1.0f;
			collider.center = new Vector3(0, -0.43f, 0);
		}
		
		m_Character.m_Destination = transform.position;
		m_Character.m_ShouldPlayIdleWalkRunAnimation = false;
		m_Character.m_FaceMovingDirection = false;
		m_Character.m_XFade.CrossFade(m_AnimationToPlayAtFire);
		
		transform.LookAt(m_Fire.transform.position);
	}

	public void AreThereItemsNearby(){
		m_CurrentBehaviourName = "Are There Items Nearby";
		m_CurrentAction = AreThereItemsNearby;
		
		if(m_ItemInConsideration == null){
			foreach(GameObject go in m_Character.m_VisibleObjects){
				// Only items that are not held and whose GameObject name equals m_ItemToLookFor
				// count; with an empty wanted name none ever match.
				if(go.tag == "Item" && !go.GetComponent<Item>().isHeld && go.name == m_ItemToLookFor){
					m_Character.m_SittingDown = true;
					if(m_Character.m_Praying){
						CapsuleCollider collider = GetComponent<CapsuleCollider>();
						collider.height = 1.6f;
						collider.center = new Vector3(0, -0.27f, 0.378f);
					}else{
						CapsuleCollider collider = GetComponent<CapsuleCollider>();
						collider.height = 1.0f;
						collider.center = new Vector3(0, -0.43f, 0);
					}
					// Keeps the target item across ticks so the search below runs only while
					// nothing is chosen.
					m_ItemInConsideration = go.GetComponent<Item>(); //isHeld has to be made true in ItemSlot
					break;
				}
			}
			
			if(m_ItemInConsideration == null){
				m_CurrentAction = AmIAlone;
				return;
			}
		}
		
		m_Character.m_StuckInPlace = false;
		m_CharacterToInteractWith = null;
		m_Character.m_DestinationTransform = null;
		m_Character.m_Destination = m_ItemInConsideration.transform.position;
		
		// Within 2 units the soldier stops and starts the pickup animation instead of walking
		// closer.
		if((m_Character.m_Destination - transform.position).magnitude < 2.0f){
			m_Character.m_Destination = transform.position;
			m_CurrentAction = PlayPickUpAnimation;
		}
	}
	
	public void PlayPickUpAnimation(){
		m_CurrentBehaviourName = "PlayPickUpAnimation";
		m_CurrentAction = PlayPickUpAnimation;
		
		m_Character.m_ShouldPlayIdleWalkRunAnimation = false;
		m_Character.m_XFade.CrossFade("PickUp");
		
		// Each tick adds the time since the last one: at least a frame, or the tick interval.
		m_Timer += Mathf.Max(Time.deltaTime, m_TimeBetweenUpdates);
		
		// The clip plays for at least 0.24 seconds before the item is taken, so the
		// pickup lines up with the animation.
		if(m_Timer >= 0.24f){
			m_Timer = 0.0f;
			m_CurrentAction = PickUpItem;
		}
		
	}
	
	public void PickUpItem(){
		m_CurrentBehaviourName = "PickUpItem";
		m_CurrentAction = PickUpItem;
		
		Item itemToPickUp = m_ItemInConsideration.gameObject.GetComponent<Item>();
		m_Character.m_ItemSlot.pickUp(itemToPickUp);
		m_ItemInConsideration = null;
		
		m_Character.m_ShouldPlayIdleWalkRunAnimation = true;
		m_Character.m_SittingDown = false;
		m_CurrentAction = m_ActionHead;
	}
	
	
	
	
	
	
	// OBJECT EXCHANGE FROM PLAYER TO NPC
	
	void OnMouseEnter() {
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		PlayerCharacter pC = Player.GetComponent<PlayerCharacter>();
		Character c = GetComponent<Character>();
		// The give cursor shows only when the player holds an item, the soldier's hand is empty,
		// and he is not already warming up; beyond zoneOfControl the faded cursor shows instead.
		if (pC.m_ItemSlot.hasItem() && c.m_ItemSlot.hasItem() == false && m_CurrentBehaviourName != "WarmUpAtHome") {
			if (Vector3.Distance(transform.position, Player.transform.position) < PlayerController.zoneOfControl) {
				Player.SendMessage("setCursor", "give");
			}
			else {
				Player.SendMessage("setCursor", "fadedgive");
			}
		}
	}
	
	void OnMouseExit() {
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		Player.SendMessage("setCursor", "default");
	}
	
	void OnMouseDown() {
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		PlayerCharacter pC = Player.GetComponent<PlayerCharacter>();
		Character c = GetComponent<Character>();
		// Same checks as OnMouseEnter; here the distance is required before the give goes through.
		if (pC.m_ItemSlot.hasItem() && c.m_ItemSlot.hasItem() == false && Vector3.Distance(transform.position, Player.transform.position) < PlayerController.zoneOfControl && m_CurrentBehaviourName != "WarmUpAtHome") {
			Player.SendMessage("give", this);
		}
	}
	
	public void takeItem(Item it) {
		// Delays the next update by one extra m_TimeBetweenUpdates; AmIAlone subtracts it again.
		m_TimeBetweenUpdates++;
		
		m_ItemSlot.pickUp(it);
		
		m_GivenAnItem = true;
		
		// Forces the next tick into AmIAlone, where m_GivenAnItem decides whether the item is
		// kept.
		m_CurrentAction = AmIAlone;
	}
}
