using UnityEngine;

/// <summary>
/// Sets the cursor while the pointer is over this object and drops the held item where the player
/// clicks, but only near the player and roughly in front of them.
/// </summary>
public class ClickHandler : MonoBehaviour {

	GameObject player; //player object to store where we are clicking to send to player movement

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player"); //not actually sure if this is cross-compatible, but it may be nice to have.
	}
	
	void OnMouseOver(){ //only run when we are clicking a character
		Ray mouseLocation = Camera.main.ScreenPointToRay(Input.mousePosition); // raycast to mouse position with respect to camera
		RaycastHit hit; // filled in by the raycast
		// The return value is ignored, so when the ray hits nothing, hit.point stays at its
		// default zero vector.
		Physics.Raycast(mouseLocation, out hit); // raycast to find the point under the mouse
		Vector3 clickPos = hit.point; //Store the position of the clickPos into the clickpos vector3 variable.

		Vector3 direction = (clickPos - player.transform.position); // vector from the player to the clicked point
		
		// The hover check uses a fixed 1.5 units and a 60 degree cone, while the click check uses
		// zoneOfControl and 75 degrees, so the drop cursor and the actual drop can disagree.
		if(direction.magnitude <= 1.5f) {
			direction = new Vector3(direction.x, 0, direction.z); // don't show pickup over items that aren't in the same plane
			
			// Vector3.Angle is measured on the flattened vector, so height differences don't
			// affect the cone check.
			if(Vector3.Angle(player.transform.forward, direction) < 60) {
				PlayerCharacter p = player.GetComponent<PlayerCharacter>();
				if(p.m_ItemSlot.hasItem()) {
					player.SendMessage("setCursor","drop");
					return;
				}
			}
			
		}
		player.SendMessage("setCursor","default");
	}
	
	void OnMouseExit() {
		player.SendMessage("setCursor","default");
	}
	
	void OnMouseDown(){ //only run when we are clicking a character
		Ray mouseLocation = Camera.main.ScreenPointToRay(Input.mousePosition); // raycast to mouse position with respect to camera
		RaycastHit hit; // filled in by the raycast
		Physics.Raycast(mouseLocation, out hit); // raycast to find the point under the mouse
		Vector3 clickPos = hit.point; //Store the position of the clickPos into the clickpos vector3 variable.

		Vector3 direction = (clickPos - player.transform.position); // vector from the player to the clicked point
		
		// Only flattened after the distance test, so the distance still counts height.
		if(direction.magnitude <= PlayerController.zoneOfControl) {
			direction = new Vector3(direction.x, 0, direction.z); // don't drop items that aren't in the same plane
			if(Vector3.Angle(player.transform.forward, direction) < 75) {
				PlayerCharacter p = player.GetComponent<PlayerCharacter>();
				p.m_ItemSlot.drop();
			}
			
		}
	}
		
}
