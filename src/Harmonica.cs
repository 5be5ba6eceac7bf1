/*
 * Harmonica item whose use picks a tune and animation from the user's warmth and side, and which
 * counts as in use until its clip stops playing.
 */
using UnityEngine;

public class Harmonica : Item {
	
	public AudioClip britNormal;
	public AudioClip britCold;
	public AudioClip britFreezing;
	public AudioClip germanNormal;
	public AudioClip germanCold;
	public AudioClip germanFreezing;

	public Harmonica() {
		itemName = "harmonica";
		desc = "A harmonica.";
		heldCoords = new Vector3(0f, -.06f, -0.06f);
		heldRot = new Vector3(110, 0, 0);
	}
	
	public override void use(Character c) {
		// Ignores repeat uses while a clip is still playing; Update clears inUse once the audio
		// stops.
		if(!inUse) {
			transform.localRotation = Quaternion.identity;
			inUse = true;
			// Freezing is tested before cold, so a value under both thresholds takes the freezing
			// clip; player characters get the brit clips, others the german ones.
			if(c.m_WarmthMeter.warmthUnits < WarmthMeter.freezeThreshold) {
				if(c is PlayerCharacter)
					audio.clip = britFreezing;
				else
					audio.clip = germanFreezing;
				StartCoroutine(c.PlayAnimation("PlayHarmonicaFreezing"));
			}
			else if(c.m_WarmthMeter.warmthUnits < WarmthMeter.coldThreshold) {
				if(c is PlayerCharacter)
					audio.clip = britCold;
				else
					audio.clip = germanCold;
				StartCoroutine(c.PlayAnimation("PlayHarmonicaCold"));
			}
			else {
				if(c is PlayerCharacter)
					audio.clip = britNormal;
				else
					audio.clip = germanNormal;
				StartCoroutine(c.PlayAnimation("PlayHarmonica"));
			}
		
			audio.Play();
		}
	}
	
	protected override void Update() {
		base.Update();
		if(!audio.isPlaying) {
			inUse = false;
		}
	}
	
	public override void endUse() {
		base.endUse();
		audio.Stop();
	}
}
