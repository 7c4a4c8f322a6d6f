using UnityEngine;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour {

	public MusicButton musicBut;

	public bool bEnterLeaderboardAfterLogin;
	public bool bEnterAchievementsAfterLogin;

	/// <summary>
	/// Placeholder ID; leaderboard calls fail until a real ID is set.
	/// </summary>
	public string leaderboardBestLevelID = "YOUR_LEADERBOARD_ID";

	public static byte ACH_FIRST_PLAY = 1;
	public static byte ACH_FIRST_FOOD_COOKED = 2;
	public static byte ACH_4_SEASONS = 3;
	public static byte ACH_MAGIC_COOK = 4;
	public static byte ACH_COOK_STARTER = 5;
	public static byte ACH_COOK_JUNIOR = 6;
	public static byte ACH_COOK_APPRENTICE = 7;
	public static byte ACH_COOK_SENIOR = 8;
	public static byte ACH_COOK_MASTER = 9;
	public static byte ACH_COOK_GOD = 10;

	public IAchievement[] achData;
	public IAchievementDescription[] achDescription;
	
	
	// Use this for initialization
	void Start () {

		// check if global game exists
		GameObject globalGameObj = GameObject.Find("GlobalGame");
		// The GlobalGame object is optional here; without it the menu music is not linked to the
		// music button.
		if (globalGameObj)
		{
			// get music sound from global game
			GameObject musicObject = globalGameObj.transform.GetChild(0).gameObject;
			if (musicObject)
			{
				GlobalGame.menuThemeSound = musicObject.GetComponent<AudioSource>();
				musicBut.music = GlobalGame.menuThemeSound;
			}
		}

		// set up song from menu
		SetupSound();
	
		// The banner is created only once per run, since bannerView is static and persists across
		// scene loads.
		if (!GlobalGame.hideAds && GlobalGame.bannerView == null)
		{
			// Create a 320x50 banner at bottom of the screen
			GlobalGame.bannerView = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
			
			// create banner view and add it to the UI
			AdRequest request = new AdRequest.Builder().Build();
			GlobalGame.bannerView.LoadAd(request);
		}

		// After ads are removed, an existing banner is hidden and destroyed, but bannerView keeps
		// the reference, so it is never recreated.
		if (GlobalGame.hideAds)
		{
			if (GlobalGame.bannerView != null)
			{
				GlobalGame.bannerView.Hide();
				GlobalGame.bannerView.Destroy();
			}
		}

	}
	
	private void SetupSound()
	{
		// toggle current state buttons
		Debug.Log("musicOn = " + GlobalGame.musicOn);
		
		if (musicBut)
			musicBut.SetState(GlobalGame.musicOn);
	}

	// Update is called once per frame
	void Update () 
	{
		// Exit game if Back button pressed
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
