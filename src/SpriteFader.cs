/*
 * Fades a GUI texture in over 2 s, holds it, then fades it out. A fader with no parent starts
 * itself. When a fader finishes, it starts each child's fade, or loads scene 1 if it has none. A
 * click loads scene 1 at once.
 */
using UnityEngine;

public class SpriteFader : MonoBehaviour
{
	private float alpha;
	private bool fadeIn = false;
	private float startTime = Mathf.Infinity;
	private float fadeTime = 2f;
	private float stayTime = 3f;
	private bool done = false;
	private GUITexture texture;
	
	// Use this for initialization
	void Start ()
	{
		texture = GetComponent<GUITexture>();
		Color textureColor = texture.color;
		texture.color = new Color(textureColor.r, textureColor.g, textureColor.b, 0);
		
		//make sure all the child-plane images start hidden
		if (transform.parent == null){
			//and make sure that top-plane image is shown
			startFade();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		Color textureColor = texture.color;
		if (!done){
			if (fadeIn){
				alpha = textureColor.a + Time.deltaTime/fadeTime;
				if (alpha >=1)
					fadeIn = false;
			}else if (Time.time>startTime+fadeTime+stayTime){
				alpha = textureColor.a - Time.deltaTime/fadeTime;
				if (alpha <= 0)
				{
					done = true;
					if (transform.childCount==0)
					{
						Application.LoadLevel(1);
					}
					else
					{
						foreach(Transform child in transform)
						{
							child.SendMessage("startFade");
						}
					}
				}
			}
			texture.color = new Color(textureColor.r, textureColor.g, textureColor.b, alpha);
		}
	}
	
	public void startFade()
	{
		startTime = Time.time;
		fadeIn = true;
	}
	
	void OnMouseDown()
	{
		
		Application.LoadLevel(1);		
	}
	
	
}
