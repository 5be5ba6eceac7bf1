/*
 * Each frame assigns the render texture and tint color to this object's material.
 */
using UnityEngine;

public class MaterialOpacity : MonoBehaviour {

	public Color color;
	public RenderTexture texture; 
	
	void OnGUI () {
		
	}
	// Update is called once per frame
	void Update () {
		renderer.material.mainTexture = texture;
		renderer.material.color = color;
		transform.TransformDirection(Camera.mainCamera.transform.position);
	}
}
