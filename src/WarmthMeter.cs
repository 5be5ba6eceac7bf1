/*
 * Tracks warmth, which falls by 1 per coolingInterval seconds and rises by 1 per warmingInterval
 * seconds inside a lit Fire trigger. For 30 s after drunkenness, warmthUnits reads as maxWarmth
 * while warmScale keeps changing underneath. On the player, crossing the cold or freeze threshold
 * downward plays a sound and halts movement.
 */
using UnityEngine;

public class WarmthMeter : MonoBehaviour
{
	public float coolingInterval = 20.0f;
	public float warmingInterval = 0.1f;
	
	public static int maxWarmth = 10;
	public AudioClip ice1;
	public AudioClip ice2;
	public static float coldThreshold = 7.0f;
	public static float freezeThreshold = 1.0f;
	
	public float warmScale = maxWarmth;
	
	public float warmthUnits
	{
		get
		{
			if (drunk)
				return maxWarmth;
			return warmScale;
		}
		set
		{
			warmScale = value;
		}
	}
	
	private bool drunk = false;
	private float drunkEndTime = 0;
	public bool warm = false;
	
	// Update is called once per frame
	void Update ()
	{
		float prevWarmth = warmScale;
		
		if (!warm)
		{
			if ( warmScale > 0.0f )
			{
				// With the defaults, 10 units take 200 s to cool away and 1 s to restore.
				warmScale -= Time.deltaTime/coolingInterval;
			}
		}
		else
		{
			
			if ( warmScale < maxWarmth )
			{
				warmScale += Time.deltaTime/warmingInterval;
			}
		}
		
		if (tag == "Player")
		{
			// While drunk, warmthUnits reads 10, so neither crossing can fire.
			if(prevWarmth>(coldThreshold) && warmthUnits <= coldThreshold){
				AudioSource.PlayClipAtPoint(ice1,transform.position);
				GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerCharacter>().StopAllMovement();
			}
			if(prevWarmth>(freezeThreshold) && warmthUnits <= freezeThreshold){
				AudioSource.PlayClipAtPoint(ice2,transform.position);
				GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerCharacter>().StopAllMovement();
			}
		}
		
		if (Time.time > drunkEndTime)
			drunk = false;
	}
	
	void OnTriggerStay(Collider other)
	{
		if ( other.tag == "Fire" )
		{
			Fire fire = other.GetComponent<Fire>();
			// This follows the fire's lit state on every stay callback, so a fire that goes out
			// stops the warming.
			warm = fire.lit;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if ( other.tag == "Fire" )
		{
			warm = false;
		}
	}
	
	public void Cold(){
		warm = false;
	}
	
	public void drunkenness()
	{
		drunkEndTime = Time.time + 30f;
		drunk = true;
	}
	
}
