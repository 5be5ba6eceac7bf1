using UnityEngine;

/// <summary>
/// Starts a fire when a flammable item enters the trigger and feeds the item into it.
/// </summary>
public class Fireplace : MonoBehaviour {

	public Transform fire; // bad name, this is actually the particle emitter prefab
	Transform currentFire;
	public AudioClip m_FireAmbient;

	AudioClip m_LastAudioClip;
	
	// env collider is on environment; item, player colliders are on charachters.
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Item") {
			if(other.GetComponent<Item>() is FlammableItem) {
				// Reuses the current fire while it exists; after Fire destroys itself this
				// reference goes null and a new one is made.
				if(!currentFire) {
					currentFire = Instantiate(fire, transform.position, Quaternion.identity) as Transform;
					currentFire.Rotate(new Vector3(0,13.2f,0));
				}
				other.SendMessageUpwards("burn", currentFire);
			}
		}
		
	}
}
