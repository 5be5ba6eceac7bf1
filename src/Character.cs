using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Character : MonoBehaviour
{
	
	/// <summary>
	/// Multipliers applied to m_Speed in LateUpdate: freezing gives a quarter of the speed, cold
	/// three quarters.
	/// </summary>
	public float freezingSpeed = 0.25f; //Alice speed depending on how warm/cold she is.
	public float coldSpeed = 0.75f;
	
	public Vector3 m_LastPosition;
	public Vector3 m_Step;
	public Vector3 m_Destination; //This value is set by the individual scripts themselves.
	public AudioSource m_Audio;
	public AudioClip m_WalkingAudio; //Normal walking
	public AudioClip m_WalkingColdAudio; //Cold walking
	public AudioClip m_WalkingFreezingAudio; //Freezing walking
	public AudioClip death1;
	public AudioClip death2;
	public WarmthMeter m_WarmthMeter;
	public ItemSlot m_ItemSlot;
	public XFade m_XFade;
	public AudioClip drink;
	public AudioSource m_NpcAudio;
    public string characterName = "character";
	
	//Booleans for movement control.
	public bool m_StuckInPlace;
	public Transform m_DestinationTransform;
	public bool m_SittingDown;
	public bool m_FaceMovingDirection = true;
	
	//Surrendering / Prayering
	private bool surrendering;
	public bool praying;
	public bool m_ShouldPlayIdleWalkRunAnimation = true;
	
	public float m_Speed;
	
	public GameObject[] m_VisibleObjects;
	public bool m_IsDead;


	public bool m_Surrendering{
		get{
			return surrendering;
			
		}
		set{
			surrendering = value;
			
			if (surrendering) { //IF Sheis beginning to surrender
				if(m_WarmthMeter.warmthUnits < WarmthMeter.freezeThreshold){
					StartCoroutine(PlayAnimation("SurrenderFreezing"));
				} else if(m_WarmthMeter.warmthUnits < WarmthMeter.coldThreshold) {
					StartCoroutine(PlayAnimation("SurrenderCold"));
				}else{
					StartCoroutine(PlayAnimation("Surrender"));
				}
			}
		}
	}
	
	
	public bool m_Praying{
	
		get{
			return praying;
			
		}
		
		set{
			praying = value;
			
			if (praying) { //If praying
				
				if(m_WarmthMeter.warmthUnits < WarmthMeter.freezeThreshold){
					
					StartCoroutine(PlayAnimation("PrayFreezing"));
					
				} else if(m_WarmthMeter.warmthUnits < WarmthMeter.coldThreshold) {
					
					StartCoroutine(PlayAnimation("PrayCold"));
				}else{
					StartCoroutine(PlayAnimation("Pray"));
				}
				
				//Change collider.
				CapsuleCollider collider = GetComponent<CapsuleCollider>();
				collider.height = 1.6f;
				collider.center = new Vector3(0, -0.09f, 0);
				
			}else{ //If not praying
				
				//Change collider.
				CapsuleCollider collider = GetComponent<CapsuleCollider>();
				collider.height = 1.6f;
				collider.center = new Vector3(0, -0.09f, 0);
			}
		}
	}
	
	//Places the destination on the terrain surface.
	public void setDestination(Vector3 value){
		m_Destination = value;
		m_Destination.y = Terrain.activeTerrain.SampleHeight(m_Destination);
	}
	
	// Use this for initialization
	protected void Awake () {
		m_WarmthMeter = GetComponent<WarmthMeter>();
		m_ItemSlot = GetComponent<ItemSlot>();
		m_XFade = GetComponent<XFade>();
		
		surrendering = false;
		praying = false;
	}
	
	// Initial Update called
	protected void Update () {
		
		// Candidates are other characters, the player and items; the loop below keeps only those
		// within 5 units and 80 degrees of forward.
		List<GameObject> visibleObjects = new List<GameObject>(GameObject.FindGameObjectsWithTag("Character")); //Find all objects with the tag character
		visibleObjects.Add(GameObject.FindGameObjectWithTag("Player"));
		visibleObjects.Remove(null); // FindGameObjectWithTag gives null when there is no player.
		visibleObjects.AddRange(GameObject.FindGameObjectsWithTag("Item")); //Add all the objects with tag item too 
		
		visibleObjects.Remove(gameObject);
		
		GameObject item = null;
		
		//Which objects can we see
		for (int i = 0; i < visibleObjects.Count; i++) {	//For all objects we SHOULD see in the list
			item = visibleObjects[i];
			if (CanSee(item.transform, 5.0f) == false) { //If we can't see it (out of view, blocked or further than 5 meters)
				visibleObjects.RemoveAt(i); //Remove it from the viewable list.
				// Steps back after RemoveAt so the element shifted into slot i is not skipped.
				i--;
			}
		}
		
		m_VisibleObjects = visibleObjects.ToArray(); //Set to viewable list.
	}
	// Called after every Update.
	protected void LateUpdate () {
		if(m_IsDead == false){
			// The <= compares make exactly-at-threshold count as the colder band, while the
			// animation choice in the property setters uses <.
			if(m_WarmthMeter.warmthUnits <= WarmthMeter.freezeThreshold){ //Slow down Alice depending on how cold she is.
				m_Speed *= freezingSpeed;
			}else if(m_WarmthMeter.warmthUnits <= WarmthMeter.coldThreshold){
				m_Speed *= coldSpeed;
			}
			
			
			m_LastPosition = transform.position; // Just some tracking variable
			// Moves m_Speed units per second toward m_Destination. At the destination the
			// direction is zero, so the step equals the current position.
			m_Step = (m_Destination - transform.position).normalized * Time.deltaTime * m_Speed + transform.position; //Normalize the distance to the destination, we then timesclip by deltatime to make it move to a location w/ some longevity.
			
			RaycastHit hit;
			if(Physics.Raycast(transform.position, Vector3.down, out hit)){ // If we hit something directly below then adjust the height relative to it
				// Keeps the pivot 0.9 units above whatever is directly below; with nothing hit, y
				// follows the plain step.
				m_Step.y = transform.position.y - hit.distance + 0.9f;
				Debug.DrawLine(transform.position, hit.point, Color.cyan); //If you are in debug mode show little line for where this is available for editor but not in game
			}
			
			if(!m_StuckInPlace){ // If we aren't stuck place in ithe same position. 
				transform.position = m_Step;
			}
			
			if(m_FaceMovingDirection  && (m_SittingDown == false || m_DestinationTransform != null)){ //If we would face the moving direction and we aren't sitting down, or are watching a transform.
				if(m_DestinationTransform == null){ //And the destination is null
					//LookAt function call requires you to not pass y ...  or your going to be pointing down at it. 
					Vector3 lookAt =  m_Destination;
					// Flattens the target to this height so LookAt only turns around the vertical
					// axis.
					lookAt.y = transform.position.y; //Set it to point to your own position y
					transform.LookAt(lookAt);//and look there
				}else{
					Vector3 lookAt =  m_DestinationTransform.position; //else set the destionation to this position
					lookAt.y = transform.position.y; //and keep it relative to your height so that you don't lean 
					transform.LookAt(lookAt);
				}
			}
			
			if(m_ShouldPlayIdleWalkRunAnimation){
				// Animation follows the distance actually moved this frame, so a stuck or blocked
				// character plays idle even with a far destination.
				SetCharacterAnimationAccordingToSpeed((transform.position - m_LastPosition).magnitude);
			}
			
			
			if(m_WarmthMeter.warmthUnits <= 0.0f){ // If Alice Freezes to death
				m_IsDead = true;
				audio.Stop();
				audio.volume = 0.18f;
				
				//Play one of two death sounds
				if(Random.value > 0.5){
					audio.PlayOneShot(death1);
				}else{
					audio.PlayOneShot(death2);
				}
				GlobalVars.numDead++;
				StartCoroutine(PlayDeathAnimation());
				
				// Removing the soldier script stops its state machine, so a dead soldier takes no
				// further actions or gifts.
				Destroy(GetComponent<GermanSoldier>());
			}
		}
	}
	
	IEnumerator PlayDeathAnimation(){ //cool little death animation
		
		// StopCoroutine by name affects coroutines started on this component; the soldier's audio
		// loop was started from GermanSoldier.
		StopCoroutine("PlayAudioAtRandomIntervals");
		
		// "me" marks the player character, which has no NPC voice source to stop.
		if(characterName != "me"){
			m_NpcAudio.Stop();
		}
		
		m_XFade.CrossFade("DeathInBetween"); //Fall down then play death animation.
		
		yield return new WaitForSeconds(1.3f);

		m_XFade.CrossFade("Death");
	}
	
	void SetCharacterAnimationAccordingToSpeed(float speed){ //Play an animation depending on how fast you've gone
	
		bool holdingHarmonica = false;		//Additional Actions that are added when we're holding an object
		bool holdingCrucifix = false;
        bool hasItem = m_ItemSlot.hasItem();
		
        if (characterName != "me" && hasItem)
        {
			if(m_ItemSlot.item().itemName == "harmonica"){
				holdingHarmonica = true;
			}else if(m_ItemSlot.item().itemName == "crucifix"){
				holdingCrucifix = true;
			}
		}
		
		
		// Below 0.005 units per frame counts as standing.
		if(speed > 0.005f){ //If speed is fast than we currently walk If its a large move then play one, else play the other.
			
			if(m_WarmthMeter.warmthUnits <= WarmthMeter.freezeThreshold){
				
				if(holdingHarmonica){
					m_XFade.CrossFade("PlayHarmonicaWalkingFreezing");
					// The freezing walk cycle plays at three times m_Speed; the other bands use
					// m_Speed as is.
					m_XFade.m_Animation["PlayHarmonicaWalkingFreezing"].speed = m_Speed * 3;
				}else if(holdingCrucifix){
					m_XFade.CrossFade("PrayWhileWalkingFreezing");
					m_XFade.m_Animation["PrayWhileWalkingFreezing"].speed = m_Speed * 3;
				}else if(hasItem){
					m_XFade.CrossFade("WalkFreezingWithItem");
					m_XFade.m_Animation["WalkFreezingWithItem"].speed = m_Speed * 3;
				}else{
					m_XFade.CrossFade("WalkFreezing");
					m_XFade.m_Animation["WalkFreezing"].speed = m_Speed * 3;
				}
				
				// Restarts the footstep loop only when it stopped or a different clip is set, so
				// it is not restarted every frame.
				if(audio.isPlaying == false || audio.clip != m_WalkingFreezingAudio){
					audio.clip = m_WalkingFreezingAudio;
					audio.Play();
				}
				
			} else if(m_WarmthMeter.warmthUnits <= WarmthMeter.coldThreshold) {
				if(holdingHarmonica){
					m_XFade.CrossFade("PlayHarmonicaWalkingCold");
					m_XFade.m_Animation["PlayHarmonicaWalkingCold"].speed = m_Speed;
				}else if(holdingCrucifix){
					m_XFade.CrossFade("PrayWhileWalkingCold");
					m_XFade.m_Animation["PrayWhileWalkingCold"].speed = m_Speed;
				}else if(hasItem){
					m_XFade.CrossFade("WalkColdWithItem");
					m_XFade.m_Animation["WalkColdWithItem"].speed = m_Speed;
				}else{
					m_XFade.CrossFade("WalkCold");
					m_XFade.m_Animation["WalkCold"].speed = m_Speed;
				}
				
				if(audio.isPlaying == false || audio.clip != m_WalkingColdAudio){
					audio.clip = m_WalkingColdAudio;
					audio.Play();
				}
			}else{
				if(holdingHarmonica){
					m_XFade.CrossFade("PlayHarmonicaWalking");
					m_XFade.m_Animation["PlayHarmonicaWalking"].speed = m_Speed;
				}else if(holdingCrucifix){
					m_XFade.CrossFade("PrayWhileWalking");
					m_XFade.m_Animation["PrayWhileWalking"].speed = m_Speed;
				}else if(hasItem){
					m_XFade.CrossFade("WalkWithItem");
					m_XFade.m_Animation["WalkWithItem"].speed = m_Speed;
				}else{
					m_XFade.CrossFade("Walk");
					m_XFade.m_Animation["Walk"].speed = m_Speed; 
				}
				
				if(audio.isPlaying == false || audio.clip != m_WalkingAudio){
					audio.clip = m_WalkingAudio;
					audio.Play();
				}
			}
		} else {
			
			
			if(m_SittingDown){
				// This name is the stationary praying soldier, who stands up while some soldier
				// follows the player.
				if(name == "German Soldier Praying Stationary"){
					
					if(GameObject.Find("Player").GetComponent<PlayerCharacter>().m_IsBeingFollowed){
						m_XFade.CrossFade("StandWithItem");
					}else{
						m_XFade.CrossFade("Pray");
					}
					
				}else{
					m_XFade.CrossFade("SitsDown");
				}
			}else if(m_WarmthMeter.warm){
				m_XFade.CrossFade("WarmingHimself");
			}else if(m_WarmthMeter.warmthUnits <= WarmthMeter.freezeThreshold){
				if(hasItem){
					if(holdingHarmonica){
						m_XFade.CrossFade("PlayHarmonicaFreeze");
					}else if(holdingCrucifix){
						m_XFade.CrossFade("StandFreezingWithItem");
					}else{
						m_XFade.CrossFade("StandFreezingWithItem");
					}
				}else{
					m_XFade.CrossFade("StandIdleFreezing");
				}
			}else if(m_WarmthMeter.warmthUnits <= WarmthMeter.coldThreshold){
				if(hasItem){
					if(holdingHarmonica){
						m_XFade.CrossFade("PlayHarmonicaCold");
					}else if(holdingCrucifix){
						m_XFade.CrossFade("StandColdWithItem");
					}else{
						m_XFade.CrossFade("StandColdWithItem");
					}
				}else{
					m_XFade.CrossFade("StandIdleCold");	
				}
			} else if(m_ItemSlot.hasItem()){
				if(holdingHarmonica){
					m_XFade.CrossFade("PlayHarmonica");
				}else if(holdingCrucifix){
					m_XFade.CrossFade("StandWithItem");
				}else{
					m_XFade.CrossFade("StandWithItem");
				}
			} else {
				m_XFade.CrossFade("StandIdle");
			}
			
			audio.Stop();
		}
	}
	
	internal bool CanSee(Transform target, float range) { //Can I hit the target with a raycast
		// Anything more than 80 degrees off forward is unseen, so the view cone is 160 degrees
		// wide.
		if(Vector3.Angle(target.position - transform.position, transform.forward)> 80f){
			return false;
		}
		
		float distance = (transform.position - target.position).magnitude;
		
		RaycastHit hit;
		Vector3 fromVec = transform.position + transform.forward * 0.25f;;
		// Within 0.1 units the ray test is skipped and the target counts as seen.
		if(distance < 0.1f){ // yep can see him
			return true;
		}else if( Physics.Raycast(fromVec,target.position - transform.position, out hit,range) && hit.transform == target){
			Debug.DrawLine(fromVec, hit.transform.position, Color.red);
			return true;
		}
		
		return false;
	}
	internal bool CanSee(Vector3 target) {//Can you hit this certain point with a raycast
		// Seen means nothing blocks the segment from this position to the point.
		return !Physics.Linecast(transform.position, target);
	}
	
	public bool isThreatening() { //Is the NPC holding a gun
		if(m_ItemSlot.hasItem() == false){
			return false;
		}
		return m_ItemSlot.item().getType() == "gun";
	}
	
	internal IEnumerator PlayAnimation(string animationName) {
		m_XFade.CrossFade(animationName);
		
		// Only the player pauses its idle/walk animation, for 0.5 seconds, so the posture clip is
		// not overridden at once.
		if(GetComponent<PlayerCharacter>() != null){
			GetComponent<PlayerCharacter>().m_ShouldPlayIdleWalkRunAnimation = false;
			yield return new WaitForSeconds(0.5f);
			GetComponent<PlayerCharacter>().m_ShouldPlayIdleWalkRunAnimation = true;
		}
		
	}
}
