/*
 * Drives the splash, main menu, level map and store through the PlayerTest helpers, checking
 * printed lines, shown objects, texts and PlayerPrefs. Tests that need a starting state write
 * PlayerPrefs or GlobalGame fields before Start, and the store test flips Store.answerPaid between
 * two passes to get unpaid, then paid answers. The last test runs the player twice as a separate
 * dotnet process in one temporary directory, so the second run can only learn the music setting
 * from the PlayerPrefs.txt the first run left there.
 */
using System.Diagnostics;
using System.Linq;
using System.IO;
using Billing;
using UnityEngine;
using Xunit;

public class MenuAndMapTests : PlayerTest
{
	[Fact]
	public void SplashLeadsToTheMenuWithMusicAndBanner()
	{
		Start();
		Assert.Contains("draw: LogoImage", Said);
		// Checked as one block: scene load, the logged music setting, the theme, then the banner
		// ad.
		Assert.Contains("scene: Main Menu\nlog: musicOn = True\nsound: MenuTheme play\nad: banner YOUR_AD_UNIT_ID shown at Bottom", Said);
	}

	[Fact]
	public void MusicButtonTurnsTheMusicOffAndOnAndRemembersIt()
	{
		Start("tap MusicButton");
		Assert.EndsWith("sound: MenuTheme stop\n", Said);
		// Each fallback differs from the expected value (1 here, 0 below), so the check fails if
		// the key was never written.
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", 1));
		Assert.True(Shown("MusicButton/Off"));
		Do("tap MusicButton");
		Assert.EndsWith("sound: MenuTheme play\n", Said);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn", 0));
	}

	[Fact]
	public void BackQuits()
	{
		Start("key escape");
		Assert.EndsWith("quit\n", Said);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuButtonsOpenThePagesAndTheLevelMap()
	{
		Start("tap FacebookButton", "tap RateButton", "tap 2");
		Assert.Contains("url: https://www.facebook.com/examplepuzzlegamepage\nurl: market://details?id=com.example.puzzlegame\nscene: Select Level", Said);
		Do("tap BackButton", "tap PlayButton");
		// The trip back to the menu logs the music setting, but the map restarts MenuTheme without
		// logging it.
		Assert.EndsWith("scene: Main Menu\nlog: musicOn = True\nsound: MenuTheme play\nscene: Select Level\nsound: MenuTheme play\n", Said);
	}

	[Fact]
	public void SignInOpensWhatWasAskedThenOpensAtOnce()
	{
		Start("tap LeaderboardsButton");
		Assert.EndsWith("play games: signed in as Local Player\nplay games: leaderboards shown\n", Said);
		Do("tap AchievementsButton", "tap LoginButton");
		// Already signed in, the achievements open with no further sign-in line.
		Assert.EndsWith("leaderboards shown\nplay games: achievements unlocked: \n", Said);
	}

	[Fact]
	public void UnpaidStoreChangesNothingAndPaidAddsHatsAndRemovesAds()
	{
		// Level5Locked at 0 opens level 6 on the map, the first level with a price, from whose
		// panel the hat store is reached.
		PlayerPrefs.SetInt("Level5Locked", 0);
		Start("tap RemoveAdsButton", "tap PlayButton", "tap Level 6", "tap MoreHatsButton", "tap Pack3");
		Assert.Contains("store: purchase REMOVE_ADS: unpaid", Said);
		Assert.Contains("store: purchase IAP_PACK3: unpaid", Said);
		Assert.False(GlobalGame.hideAds);
		// Unpaid purchases change neither the ads flag nor the hat count.
		Assert.Equal("0x", Text("HatCount"));

		Store.answerPaid = true;
		Do("tap Level 6", "tap MoreHatsButton", "tap Pack3", "tap RemoveAds");
		// Pack3 adds 60 hats to the 0 held.
		Assert.Equal("60x", Text("HatCount"));
		Assert.EndsWith("store: purchase REMOVE_ADS: paid\nad: banner hidden\n", Said);
		Assert.True(Shown("AdsRemoved"));
		Assert.Equal(60, PlayerPrefs.GetInt("CookHats"));
		Assert.Equal(1, PlayerPrefs.GetInt("HideAds"));
	}

	[Fact]
	public void LevelMapOpensLevelsInOrderAndPricesEachLaterTheme()
	{
		PlayerPrefs.SetInt("Level1Locked", 0);
		Start("tap PlayButton");
		Assert.Equal("2", Text("Level 2/Number"));
		Assert.True(Shown("Level 3/Locker"));
		// Indexes 0, 5, 10 and 15 start the themes; each later theme costs 10 hats more: 0, 10,
		// 20, 30.
		Assert.Equal(new[] { 0, 10, 20, 30 }, new[] { 0, 5, 10, 15 }.Select(i => GlobalGame.gameLevels[i].cookHatsPrice));
		Assert.Equal(2, Camera.main.transform.position.y);

		Do("drag Level 2 100 -200");
		Assert.Equal(6, Camera.main.transform.position.y);
		Do("drag Level 2 100 -2000");
		// At the rate of the first drag, 4 units per 200 pixels, this drag would pass 34 by far,
		// so 34 is where the scroll stops.
		Assert.Equal(34, Camera.main.transform.position.y);
		// a scroll that ends over an open level is no tap on it
		Do("drag Level 20 100 2000", "drag Level 2 0 -60");
		Assert.DoesNotContain("SelectSound", Said);
		Assert.False(Shown("HelpPanel"));
	}

	[Fact]
	public void UnlockingAPricedLevelNeedsEnoughHats()
	{
		PlayerPrefs.SetInt("Level5Locked", 0);
		GlobalGame.playerCookHatsNo = 5;
		Start("tap PlayButton", "tap Level 6");
		Assert.Equal("10x", Text("hatLabel"));
		Do("tap UnlockButton");
		// Level 6 costs 10 hats and only 5 are held, so the unlock is refused.
		Assert.Equal("Not enough", Text("MessagePanel/text"));

		GlobalGame.playerCookHatsNo = 15;
		Do("tap UnlockButton");
		Assert.Equal("unlocked!", Text("MessagePanel/text2"));
		// 15 hats minus the price of 10 leaves 5, shown and saved; the level's price key is then
		// stored as 0.
		Assert.Equal("5x", Text("HatCount"));
		Assert.Equal(5, PlayerPrefs.GetInt("CookHats"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level5Price", -1));
	}

	[Fact]
	public void SavesLastAcrossARestartOfThePlayer()
	{
		// A fresh directory, because the player reads and writes PlayerPrefs.txt in its working
		// directory.
		string dir = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), "CookHats=7\nLevel1Locked=0\n");
		// The first run starts with music on and turns it off; the second run must log it as off.
		Assert.Contains("log: musicOn = True", Run(dir, "wait 1.2\ntap MusicButton\nquit\n"));
		string said = Run(dir, "wait 1.2\ntap PlayButton\nlook\n");
		Assert.Contains("log: musicOn = False", said);
		Assert.Contains("HatCount \"7x\"", said);
		Assert.Contains("Level 2\n  Number \"2\"", said);
	}

	static string Run(string dir, string input)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Player).Assembly.Location);
		start.WorkingDirectory = dir;
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		Process player = Process.Start(start);
		player.StandardInput.Write(input);
		// Closing standard input ends the command stream, and reading all output before
		// WaitForExit keeps the child from blocking on a full pipe.
		player.StandardInput.Close();
		string said = player.StandardOutput.ReadToEnd();
		player.WaitForExit();
		return said;
	}
}
