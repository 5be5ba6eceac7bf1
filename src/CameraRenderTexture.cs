/*
 * Gives two child cameras fresh 800x600 render textures, so each camera draws off screen into a
 * texture that its paired MaterialOpacity also holds.
 */
using UnityEngine;

public class CameraRenderTexture : MonoBehaviour 
{
	private Camera oddCamera;
	private Camera evenCamera;
	public MaterialOpacity oddMaterialOpacity;
	public MaterialOpacity evenMaterialOpacity;
	public RenderTexture m_RenderTexture;
	
    void Start()
    {
		oddCamera = transform.FindChild("PlayerOddCamera").camera;
		evenCamera = transform.FindChild("PlayerEvenCamera").camera;
		
		// The chained assignment gives the camera and the material one shared texture object.
		oddCamera.targetTexture = oddMaterialOpacity.texture =  new RenderTexture(800, 600, 32, RenderTextureFormat.ARGB32);
		evenCamera.targetTexture = evenMaterialOpacity.texture =  new RenderTexture(800, 600, 32, RenderTextureFormat.ARGB32);
    }
}
