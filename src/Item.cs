using UnityEngine;

/// <summary>
/// Base for pickup items: handles being held, following the hand, dropping or throwing into a fire,
/// and pickup cursors.
/// </summary>
public class Item : MonoBehaviour {
	
	public bool isHeld;
	public Material m_Material;
	public AudioClip dropSound;
	public AudioClip pickUpSound;
	public AudioClip fireSound;
	public bool inUse;
	
	public string itemName = "generic"; // human readable
	protected string desc = "This is a generic item."; // human readable
	public Vector3 heldCoords = new Vector3(0,0,0); //must be set to some coords
	public Vector3 heldRot = new Vector3(0,0,0);
	protected Transform followObject; // the item will follow this transform around when held
	
	// Use this for initialization
	void Start () {
		m_Material = renderer.material;
		if(m_Material == null) {
			Debug.Log("Item has no material!");
		}
	}
	
	public string getType() {
		return itemName;
	}
	
	public virtual void use(Character c) {
		inUse = true;
		print("Use function goes here.");
		inUse = false;
	}
	
	/// <summary>
	/// Held items lose physics and become triggers so they don't push the holder around.
	/// </summary>
	public virtual void beHeld(ItemSlot slot) { // Called when this item is added to an item slot
		Rigidbody physManager = GetComponent<Rigidbody>();
		if(physManager) {
			Destroy(physManager); // destroy rigidbody if it exists.
		}
		
		Collider[] colliders = GetComponentsInChildren<Collider>();
		foreach(Collider c in colliders) { // get all colliders associated with the item. Make sure they're all set to triggers.
			c.isTrigger = true;
		}
		
		isHeld = true; // set item to held
		gameObject.SetActiveRecursively(true); // show item
		followObject = slot.rightHand; // bind item to the actor's hand
		
		audio.PlayOneShot(pickUpSound); // play pickup sound
	
	}
	
	protected virtual void Update() { // follows the hand only while held
		if(followObject) {
			// Offsets are added in world space, so heldCoords doesn't turn with the hand.
			transform.position = followObject.position + heldCoords; // update the position        
			transform.eulerAngles = followObject.rotation.eulerAngles + heldRot; // update the rotation
		}
	}
		
	/// <summary>
	/// unhold has already added a fresh rigidbody, so rigidbody refers to it here.
	/// </summary>
	public virtual void drop() { // This function is called when item is actively dropped (right clicked) rather than thrown (clicking into world).
		unhold();
		rigidbody.useGravity = true;
		
		audio.PlayOneShot(dropSound);
	}
	
	protected virtual void unhold() { // This function is called in both cases of release.
		endUse(); // stop using item.
		gameObject.SetActiveRecursively(true); // turn on things just in case...
		Collider[] colliders = GetComponentsInChildren<Collider>();
		foreach(Collider c in colliders)
			c.isTrigger = false;
		// Added back because beHeld destroyed the rigidbody.
		gameObject.AddComponent("Rigidbody"); //Reattach rigidbody
		transform.parent = null; // We are no longer a child of the actor we were held by
		followObject = null; // no actor to follow
		isHeld = false; // we are no longer held
	}
	
	/// <summary>
	/// Drops the item one unit above the nearest object tagged "Fire"; if none exists it just falls
	/// where it was.
	/// </summary>
	public void firedrop() {
		unhold();
		GameObject[] fires = GameObject.FindGameObjectsWithTag("Fire");
		Transform closestFire = null;
		if(fires.Length > 0) {
			closestFire = fires[0].transform;
			foreach(GameObject f in fires) {
				if(Vector3.Distance(transform.position, f.transform.position) < Vector3.Distance(transform.position, closestFire.transform.position)) {
					closestFire = f.transform;
				}
					
			}
			transform.position = new Vector3(closestFire.position.x, closestFire.position.y + 1f, closestFire.position.z);
		}
		rigidbody.useGravity = true;
		
		audio.PlayOneShot(fireSound);
	}
	
	public virtual void endUse() {
		inUse = false;
	}
	
	public void playPickUpSound() {
		audio.PlayOneShot(pickUpSound);
	}
	
	// Pickup area
	
	void OnMouseDown() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		
		// Only objects tagged "Item" respond, and only within zoneOfControl of the player.
		if((this.tag == "Item") && (Vector3.Distance(transform.position, player.transform.position) < PlayerController.zoneOfControl)) {
			player.SendMessage("pickUpItem", this);

		}
	}
	
	void OnMouseEnter() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(this.tag == "Item") {
			if(Vector3.Distance(transform.position, player.transform.position) < PlayerController.zoneOfControl) {
				player.SendMessage("setCursor","pickup");
			}
			else {
				player.SendMessage("setCursor","pickupgray");
			}
		}
	}
	
	void OnMouseExit() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.SendMessage("setCursor","default");
	}
	
}
