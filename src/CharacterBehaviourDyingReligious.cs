using UnityEngine;

/// <summary>
/// Dying soldier that picks one reaction per active tick and then waits ACTIVE_TIME before reacting
/// again.
/// </summary>
public class CharacterBehaviourDyingReligious : CharacterBehaviour
{
	/// <summary>
	/// Chooses which death action runs once the character is dead.
	/// </summary>
	private bool m_happy;
	//eager and willing to accept the presence of the player, 
	//occasionally saying prayers, reaching for an abandoned crucifix, 
	//laughing when it sees a player surrendering, smoking,
	//drinking from an abandoned whiskey flask, playing the harmonica 
	//(to smoke and drink, essentially “drop” the items)
	
	//unwilling to accept the player, mainly lying inert on the ground, 
	//occasionally speaking in German, crying, refusing to accept 
	//food and water from the player, refusing to accept prayers 
	//or aid from the player, and laughing to national anthem or music 
	//coming from the radio.
	
	private bool m_active;
	
	/// <summary>
	/// Counts the wait between reactions; it advances only while inactive and not praying.
	/// </summary>
	public float m_Timer;
	
	
	private bool m_praying; //special case since it's our version of suiciding
	
	
	private Action m_ActionPray;
    private Action m_ActionPickup;
    private Action m_ActionRefuse;
    private Action m_ActionCry;
    private Action m_ActionLaugh;
	private Action m_Death;
	private Action m_DeathHappy;
	private Action getPrayedFor;
	private Action actionSeeSurrender;
	private Action actionSeeThreaten;
	private Action seeHarmonica;
	private Action seeCrucifix;
	private Action seeFlask;
	private Action seeTalk;
	private Action seePlayHarmonica;
	private Action seeDrinkWhiskey;
	
	private Action speakGerman;
	private Action getCrucifix;
	
	public AudioClip sfxLaugh;
	public AudioClip sfxCry;
	public AudioClip sfxMoan;
	public AudioClip sfxPray;

    /// <summary>
    /// Restored to 4 seconds after each wait, so changing it elsewhere only affects the current
    /// wait.
    /// </summary>
    private float ACTIVE_TIME = 4.0f;
  
	void Start()
	{
		// Set before base.Start so the state is fixed before the first AIUpdate.
		m_happy = false;
		m_active = true;
		m_praying = false;
	
		// Set up m_Character variable
		base.Start();	
		
		m_ActionPray = new ActionPray();
		m_ActionPray.Init(m_Character, m_Character.m_ItemSlot, null);
		m_ActionPickup = new ActionPickUpObject();
		// ActionPickUpObject's own Init is hidden by this Action-typed call, so only the base
		// binding runs.
		m_ActionPickup.Init(m_Character, m_Character.m_ItemSlot, null);
		
		m_ActionRefuse = new ActionRefuse();
		m_ActionRefuse.Init(m_Character, m_Character.m_ItemSlot, null);

		m_ActionCry = new ActionCry(sfxCry);
		m_ActionCry.Init(m_Character, m_Character.m_ItemSlot, null);
		
		m_ActionLaugh = new ActionLaugh(sfxLaugh);
		m_ActionLaugh.Init(m_Character, m_Character.m_ItemSlot, null);
		
		m_Death = new ActionDyingSoldierDieNormal();
		m_Death.Init(m_Character, m_Character.m_ItemSlot, null);
		
		m_DeathHappy = new ActionDyingSoldierDieHappy();
		m_DeathHappy.Init(m_Character, m_Character.m_ItemSlot, null);
		
		getPrayedFor = new ActionGetPrayedFor();
		getPrayedFor.Init(m_Character, m_Character.m_ItemSlot, null);
		
		actionSeeSurrender = new ActionSeeSurrender();
		actionSeeSurrender.Init(m_Character, m_Character.m_ItemSlot, null);
		
		actionSeeThreaten = new ActionSeeThreaten();
		actionSeeThreaten.Init(m_Character, m_Character.m_ItemSlot, null);
		
		seeHarmonica = new ActionSeeDroppedItem("harmonica");
		seeHarmonica.Init(m_Character, m_Character.m_ItemSlot, null);
		
		seeCrucifix = new ActionSeeDroppedItem("crucifix");
		seeCrucifix.Init(m_Character, m_Character.m_ItemSlot, null);
		
		seeFlask = new ActionSeeDroppedItem("flask");
		seeFlask.Init(m_Character, m_Character.m_ItemSlot, null);
		
		seePlayHarmonica = new ActionSeePlayHarmonica();
		seePlayHarmonica.Init(m_Character, m_Character.m_ItemSlot, null);
		
		seeDrinkWhiskey = new ActionSeeDrinkWhiskey();
		seeDrinkWhiskey.Init(m_Character, m_Character.m_ItemSlot, null);
		
		seeTalk = new ActionSeeTalk();
		seeTalk.Init(m_Character, m_Character.m_ItemSlot, null);
		
		speakGerman = new ActionSpeakGerman();
		speakGerman.Init(m_Character, m_Character.m_ItemSlot, null);
		
		getCrucifix = new ActionPickUpDying("crucifix");
		getCrucifix.Init(m_Character, m_Character.m_ItemSlot, null);
	}
	
	
	
	
	/// <summary>
	/// Dead characters run only their death action.
	/// </summary>
	public override void AIUpdate()
	{
		if(m_Character.m_IsDead)
		{
			if(m_happy)
			{
				m_DeathHappy.UpdateAction();
			}
			else
			{
				m_Death.UpdateAction();
			}
			return;
		}
		
		
		// Branches are checked in priority order and only the first match reacts this tick.
		if(m_active)
		{
			//test the happy branch first since it's the shortest
			if(getPrayedFor.UpdateAction() == ActionStatus.Successful)
			{
				m_Character.m_ShouldPlayIdleWalkRunAnimation = false;
				m_happy = true;
				m_active = false;
				// Warmth below 1.5 is what makes the soldier cry elsewhere, so this value leaves
				// it cold.
				m_Character.m_WarmthMeter.warmthUnits = 0.25f;
			}
			else if(m_Character.m_ItemSlot.hasItem())
			{
				// Any other held item skips every later branch and does nothing.
				if(m_Character.m_ItemSlot.item().itemName == "crucifix")
				{
					//action pray (animation and sfx)
					//play pray audio sfx
					m_Character.m_ShouldPlayIdleWalkRunAnimation = false;
					// Praying ends the reactions: m_active stays false, so he prays once.
					m_praying = true;
					m_happy = true;
					m_active = false;
					
					m_Character.m_XFade.CrossFade("Pray");
					AudioSource.PlayClipAtPoint(sfxPray, m_Character.transform.position);
				
				}
			}
			else if (actionSeeSurrender.UpdateAction() == ActionStatus.Successful || 
				actionSeeThreaten.UpdateAction() == ActionStatus.Successful || 
				seeDrinkWhiskey.UpdateAction() == ActionStatus.Successful|| 
				seePlayHarmonica.UpdateAction() == ActionStatus.Successful)
			{
				//laugh
				m_Character.m_ShouldPlayIdleWalkRunAnimation = false;
				m_ActionLaugh.UpdateAction();
				m_active = false;
			}
			else if(seeCrucifix.UpdateAction() == ActionStatus.Successful)
			{
				//reach for the crucifix instead
				//pick up crucifix and set it in the item slot
				m_Character.m_ShouldPlayIdleWalkRunAnimation = false;
				// Puts the crucifix in the slot, which turns on the praying branch on a later
				// active tick.
				getCrucifix.UpdateAction();
				m_active = false;
			}
			else if (seeHarmonica.UpdateAction() == ActionStatus.Successful || 
				seeFlask.UpdateAction() == ActionStatus.Successful)
			{
				//refuse to accept it (play action)
				//play refusal animation
				//no sfx
				m_Character.m_ShouldPlayIdleWalkRunAnimation = false;
				m_ActionRefuse.UpdateAction();
				m_active = false;
			}
			else if(m_Character.m_WarmthMeter.warmthUnits < 1.5f)
			{
				//cry (animation and sfx)
				//play sfxCry
				m_Character.m_ShouldPlayIdleWalkRunAnimation = false;
				m_ActionCry.UpdateAction();
				m_active = false;
			}
			else //idle
			{ 
				m_Character.m_ShouldPlayIdleWalkRunAnimation = true;
				//only moan at idle.
				//play sfxMoan
				AudioSource.PlayClipAtPoint(sfxMoan, m_Character.transform.position);
				m_active = false;
			}
		}
		else
		{
			// A praying soldier never gets the countdown, so m_active cannot be reset from this
			// branch.
			if(!m_praying)
			{
				// Each AI tick adds the time since the last one: at least a frame, or the tick interval.
				m_Timer += Mathf.Max(Time.deltaTime, m_TimeBetweenUpdates);
				
				if(m_Timer > ACTIVE_TIME)
				{
					m_active = true;
					m_Timer = 0.0f;
					ACTIVE_TIME = 4.0f;
				}
			}
		}
	}
    

}
