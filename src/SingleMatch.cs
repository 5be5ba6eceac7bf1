using UnityEngine;

public class SingleMatch : MonoBehaviour
{
	private float strikeTime;
	private float stayLitTime = 10f;
	public Matches matchbox;
	
	// Use this for initialization
	void Start ()
	{
		strikeTime = Time.time;
		audio.Play();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Burns 10 s from Start, then ends the matchbox's use.
		if ( Time.time > strikeTime + stayLitTime)
		{
			matchbox.endUse();
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Fireplace"){
			// Touching a fireplace removes the match without ending the box's use.
			Destroy(gameObject);
		}
	}
}
