/*
 * Turns the player with the horizontal axis. In each LateUpdate it snaps the main camera to the
 * CameraPoint child, then tilts the camera up to 10 degrees when the mouse nears a screen edge.
 * Nothing happens once the character is dead.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public static float zoneOfControl = 2f;
	private Transform cameraPoint;
	private Transform followCamera;
	private PlayerCharacter playerCharacter;
	
	private	int borderWidth = 50;
	private float maxTiltAngle = 10f;
	
	private float rotationX = 65.0f;
	// Use this for initialization
	void Start () {
		
		cameraPoint = transform.FindChild("CameraPoint");
		followCamera = Camera.mainCamera.transform;
		playerCharacter = GetComponent<PlayerCharacter>();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		if (playerCharacter.m_IsDead==true){
			return;
		}
		
		rotationX += Input.GetAxis("Horizontal") * Time.deltaTime * 100.0f;
		
		transform.localEulerAngles = new Vector3(0.0f, rotationX, 0.0f);
		followCamera.position = cameraPoint.position;
		followCamera.rotation = cameraPoint.rotation;
		
		Vector2 mousePosition = Input.mousePosition;
		
		float horizTilt=0;
		float verticalTilt=0;
		// The edges assume an 800x600 screen: with a border of 50, mouse x 775 gives (775-750)/50
		// = 0.5 tilt, and x 25 gives -0.5.
		if (mousePosition.x>800-borderWidth){
			horizTilt = (mousePosition.x - (800-borderWidth))/borderWidth;
		}
		else if (mousePosition.x<borderWidth){
			horizTilt = (mousePosition.x-borderWidth)/borderWidth;
		}
		
		if (mousePosition.y>600-borderWidth){
			// Near the top, y 575 gives (25-50)/50 = -0.5; near the bottom, y 25 gives +0.5.
			verticalTilt = ((600-mousePosition.y)-borderWidth)/borderWidth;
		}
		if (mousePosition.y<borderWidth){
			verticalTilt = ((borderWidth-mousePosition.y))/borderWidth;
		}
		
		horizTilt = Mathf.Clamp(horizTilt, -1, 1);
		verticalTilt = Mathf.Clamp(verticalTilt, -1,1);
		
		
		// While paused the tilt is skipped, but the camera was still reset to CameraPoint above.
		if (Time.timeScale>0){
			followCamera.Rotate(maxTiltAngle*verticalTilt, maxTiltAngle*horizTilt, 0);
		}
	}
}
