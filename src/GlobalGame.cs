using UnityEngine;
using GoogleMobileAds.Api;
using Billing;

/// <summary>
/// Game state shared by every scene: the levels, the player's saves, Play Games and purchases.
/// </summary>
public static class GlobalGame
{
	public static MainGame mainGame;
	public static SelectLevelScript selectLevelScript;
	public static GameObject backObjectsObj;

	public static bool gameplayPaused;
	public static bool prepareLevel;
	public static bool bRegenerateLevel;

	public static GameLevel[] gameLevels;
	public static int levelIdxToLoad;
	public static int currentScore;

	public static int playerCookHatsNo;
	public static bool musicOn;
	public static AudioSource menuThemeSound;
	public static bool hideAds;
	public static BannerView bannerView;

	public static bool bEnterLeaderboardAfterLogin;
	public static bool bEnterAchievementsAfterLogin;

	// GUI sizes are made for a 480 pixel wide screen.
	public static float scaleFactor = Screen.width / 480.0f;

	public static string leaderboardBestLevelID = "YOUR_LEADERBOARD_ID";

	// Play Games achievement IDs, MainMenu's values.
	public static byte ACH_FIRST_PLAY = MainMenu.ACH_FIRST_PLAY;
	public static byte ACH_FIRST_FOOD_COOKED = MainMenu.ACH_FIRST_FOOD_COOKED;
	public static byte ACH_4_SEASONS = MainMenu.ACH_4_SEASONS;
	public static byte ACH_MAGIC_COOK = MainMenu.ACH_MAGIC_COOK;

	// Cook hats in each pack, in IAP_ID order.
	static int[] hatsInPack = { 10, 25, 60 };

	// Board layouts, a row of seven cells between slashes: 0 a hole, 1 open, 2 open with jelly.
	static string[] boardLayouts = {
		"1111111/1111111/1111111/1111111/1111111/1111111/1111111",
		"1111111/1111111/1111111/1112111/1111111/1111111/1111111",
		"0111110/1111111/1112111/1122211/1112111/1111111/0111110",
		"1111111/1110111/1112111/1102011/1112111/1110111/1111111",
		"2111112/1111111/1101011/1111111/1101011/1111111/2111112"
	};

	// The player data is read before any scene reads it.
	static GlobalGame()
	{
		playerCookHatsNo = PlayerPrefs.GetInt("CookHats", 0);
		musicOn = PlayerPrefs.GetInt("MusicOn", 1) == 1;
		hideAds = PlayerPrefs.GetInt("HideAds", 0) == 1;
	}

	/// <summary>
	/// Builds the 20 levels, five to a theme, then lays the saved locks and prices over them.
	/// </summary>
	public static void InitLevels()
	{
		gameLevels = new GameLevel[20];
		for (int idx = 0; idx < gameLevels.Length; idx++)
		{
			GameLevel level = new GameLevel();
			level.levelIdx = idx;
			level.themeID = idx / 5;
			level.levelTarget = 10 + 5 * idx;

			// the first level of each later theme costs cook hats
			level.cookHatsPrice = (idx % 5 == 0) ? 10 * (idx / 5) : 0;

			string layout = boardLayouts[idx % boardLayouts.Length].Replace("/", "");
			level.levelStructure = new int[7, 7];
			level.levelJelly = new int[7, 7];
			for (int cell = 0; cell < layout.Length; cell++)
			{
				level.levelStructure[cell / 7, cell % 7] = layout[cell] == '0' ? 0 : 1;
				level.levelJelly[cell / 7, cell % 7] = layout[cell] == '2' ? 1 : 0;
			}

			level.locked = PlayerPrefs.GetInt("Level" + idx + "Locked", idx == 0 ? 0 : 1) == 1;
			level.cookHatsPrice = PlayerPrefs.GetInt("Level" + idx + "Price", level.cookHatsPrice);
			gameLevels[idx] = level;
		}
	}

	public static void SavePlayerData()
	{
		PlayerPrefs.SetInt("CookHats", playerCookHatsNo);
		PlayerPrefs.SetInt("MusicOn", musicOn ? 1 : 0);
		PlayerPrefs.SetInt("HideAds", hideAds ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static void SaveLevelData()
	{
		foreach (GameLevel level in gameLevels)
		{
			PlayerPrefs.SetInt("Level" + level.levelIdx + "Locked", level.locked ? 1 : 0);
			PlayerPrefs.SetInt("Level" + level.levelIdx + "Price", level.cookHatsPrice);
		}
		PlayerPrefs.Save();
	}

	public static void UnlockNextLevel(int idx)
	{
		if (idx + 1 < gameLevels.Length)
		{
			gameLevels[idx + 1].locked = false;
			SaveLevelData();
		}
	}

	public static void PlayMenuTheme(bool on)
	{
		if (menuThemeSound != null)
		{
			if (on)
				menuThemeSound.Play();
			else
				menuThemeSound.Stop();
		}
	}

	//--------------------------------
	// PLAY GAMES
	//--------------------------------
	public static void UnlockNewAchievement(byte ach)
	{
		Social.ReportProgress("" + ach, 100.0, success => { });
	}

	public static void SubmitNewScore(int score)
	{
		Social.ReportScore(score, leaderboardBestLevelID, success => { });
	}

	public static void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public static void ShowAchievements()
	{
		Social.ShowAchievementsUI();
	}

	// Opens what was asked for before the sign-in.
	public static void OnAuthCB(bool success)
	{
		if (success && bEnterLeaderboardAfterLogin)
			ShowLeaderboard();
		if (success && bEnterAchievementsAfterLogin)
			ShowAchievements();

		bEnterLeaderboardAfterLogin = false;
		bEnterAchievementsAfterLogin = false;
	}

	//--------------------------------
	// PURCHASES
	//--------------------------------
	public static void BuyHats(IAP_ID pack)
	{
		if (!Store.Purchase(pack.ToString()))
			return;

		playerCookHatsNo += hatsInPack[(int) pack];
		SavePlayerData();

		if (selectLevelScript)
			selectLevelScript.UpdateCookHatNumber();
	}

	public static void RemoveAds()
	{
		if (!Store.Purchase("REMOVE_ADS"))
			return;

		hideAds = true;
		SavePlayerData();

		if (bannerView != null)
			bannerView.Hide();
	}
}
