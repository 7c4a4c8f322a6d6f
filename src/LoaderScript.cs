using UnityEngine;

public class LoaderScript : MonoBehaviour {
	
	// Texture used for splash image
	public Texture2D logoImage;
	// Texture used for game text
	public Texture2D logoText;
	// Time to load game
	private float loadMenuTimer;
	
	// Use this for initialization
	void Start () 
	{
		// The Play Games platform is set as the active social platform before the menu loads.
		Social.Active = new UnityEngine.SocialPlatforms.GPGSocial();

		// Initialize our game
		loadMenuTimer = 1.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The timer counts down once; after it is set to 0 this block never runs again, so the
		// menu is loaded only once.
		if (loadMenuTimer > 0)
		{
			loadMenuTimer -= Time.deltaTime;
			if (loadMenuTimer < 0)
			{
				loadMenuTimer = 0;
				Application.LoadLevel("Main Menu");
			}
		}
	}

	void OnGUI()
	{
		// The logo is 400 units square scaled by the global factor, centred on screen, with the
		// text image below it at half its height.
		float imageSize = GlobalGame.scaleFactor * 400;
		
		float imageX = (Screen.width - imageSize) / 2.0f;
		float imageY = (Screen.height - imageSize) / 2.0f;
		
		// Draw logo image
		GUI.DrawTexture(new Rect(imageX, imageY, imageSize, imageSize), logoImage);
		GUI.DrawTexture(new Rect(imageX, imageY + imageSize, imageSize, imageSize / 2.0f), logoText);
	}
}
