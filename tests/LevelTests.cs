/*
 * Plays levels through the PlayerTest helpers and checks the game by its printed lines (Said),
 * shown objects, texts and saved PlayerPrefs. Several tests lower progressBar.fullValue to 3, so
 * that a single line of three made by MakeLine(3) can end the level, completed or, with jelly
 * left, failed, and check the end panels after "wait 2". The expected lines follow the stubs'
 * formats: "scene:" from Engine.LoadScene, "sound: ... play" from AudioSource.Play and "log:" from
 * Debug.Log.
 */
using UnityEngine;
using Xunit;

public class LevelTests : PlayerTest
{
	[Fact]
	public void LevelPlayedToTheEndIsCompletedReportedAndOpensTheNext()
	{
		Play(1, "tap LoginButton");
		Assert.Equal("10 items", GlobalGame.mainGame.levStartPanel.transform.Find("LevPreparePanel/TargetValue").GetComponent<TextMesh>().text);
		// Said ends with these two lines, so the level's scene load and its music are the last
		// things printed.
		Assert.EndsWith("scene: Lev_01\nsound: Sound play\n", Said);
		GlobalGame.mainGame.progressBar.fullValue = 3;

		MakeLine(3);
		Do("wait 2");
		// Checked as one block, so the order matters: item sound, first achievement, completion
		// sound, second achievement, then the score report.
		Assert.Contains("sound: spiceDoneSound play\nplay games: achievement 1 unlocked\nsound: levelCompleteSound play\nplay games: achievement 2 unlocked\nplay games: score", Said);
		Assert.Equal(Text("Score"), Text("ScoreValue"));
		Assert.Equal("00:02", Text("TimeValue"));
		// Level1Locked at 0 is what opens level 2 on the map, whose number the last step reads.
		Assert.Equal(0, PlayerPrefs.GetInt("Level1Locked"));

		Do("tap EndNextButton");
		Assert.Equal("2", Text("Level 2/Number"));
	}

	[Fact]
	public void JellyLeftFailsTheLevelAndRetryOrMapFollow()
	{
		Play(2);
		GlobalGame.mainGame.progressBar.fullValue = 3;
		MakeLine(3);
		Do("wait 2");
		Assert.True(Shown("FailedPanel"));
		Assert.False(Shown("CompletedPanel"));
		Assert.Equal(1, GameManager.instance.totalNoOfJellies);
		// The default 1 makes the check pass whether the key was never written or written as 1: a
		// failed level 2 opens nothing.
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Locked", 1));

		Do("tap FailedPanel/RetryButton");
		// Level 2 plays in the scene Lev_01 too, so a retry reloads that scene.
		Assert.EndsWith("scene: Lev_01\nsound: Sound play\n", Said);
		Do("tap", "tap BackButton", "tap PausePanel/MapButton");
		Assert.EndsWith("scene: Select Level\nsound: MenuTheme play\n", Said);
	}

	[Fact]
	public void BackEscapeAndBackgroundPauseTheGame()
	{
		Play(1);
		Do("key escape");
		Assert.True(Shown("PausePanel") && GlobalGame.gameplayPaused);
		Do("tap PausePanel/RetryButton", "tap", "pause");
		Assert.True(Shown("PausePanel"));
		Do("tap PausePanel/RetryButton", "tap", "tap BackButton");
		Assert.True(Shown("PausePanel"));
	}

	[Fact]
	public void EndBackButtonReturnsToTheMenu()
	{
		Play(1);
		GlobalGame.mainGame.progressBar.fullValue = 3;
		MakeLine(3);
		Do("wait 2", "tap EndBackButton");
		Assert.EndsWith("scene: Main Menu\nlog: musicOn = True\nsound: MenuTheme play\n", Said);
	}

	[Fact]
	public void SwapWithoutALineSwapsBack()
	{
		Play(1);
		Board();
		GameObject left = Item(0, 0);
		Swap(0, 0, 1, 0);
		Do("wait 1");
		Assert.Same(left, Item(0, 0));
		Assert.Equal("0 Tomato", left.name);
		Assert.Equal("0", Text("Score"));
	}

	[Fact]
	public void LinesScoreAndGoToThePotWithEffectsForFourAndFive()
	{
		// the fixed board is laid again after each line, so that no random line follows
		Play(1);
		MakeLine(3);
		Do("wait 0.25");
		Board();
		// Three items gave 30 and four more give 40, ten points an item.
		Assert.Equal("30", Text("Score"));
		Do("wait 1.5");
		// The score rose at once, but progress counts the three items only after the longer wait.
		Assert.Equal("3/10", Text("Progress"));

		MakeLine(4);
		Do("wait 0.25");
		Board();
		Assert.Equal("70", Text("Score"));
		Assert.True(Shown("Great") || Shown("Super") || Shown("Yeah"));

		Do("wait 1");
		MakeLine(5);
		Do("wait 0.25");
		Assert.True(Shown("CookHead") && Shown("NewHat"));
		// A line of five grants one cook hat, saved under CookHats at once.
		Assert.Equal(1, PlayerPrefs.GetInt("CookHats"));
		Assert.Equal("x1", Text("HatsNo"));
	}

	[Fact]
	public void FoodsFallPastHolesAndJelliesUnderALineAreCleared()
	{
		// level 4: column 3 has holes in rows 1 and 5 and jelly in rows 2 to 4
		Play(4);
		Assert.Equal(3, GameManager.instance.totalNoOfJellies);
		Board(3, 2, 0, 3, 3, 0, 2, 4, 0);
		GameObject top = Item(3, 0);
		GameObject bottom = Item(3, 6);
		Swap(2, 4, 3, 4);
		Do("wait 0.25");
		// The line clears rows 2 to 4 of column 3; the row 0 item falls past the hole in row 1,
		// which stays empty, into row 4, while row 6 below keeps its item.
		Assert.Same(top, Item(3, 4));
		Assert.Same(bottom, Item(3, 6));
		Assert.Null(Item(3, 1));
		// The leading number of an item's name is rewritten to its new row, the rest kept.
		Assert.Equal("4 " + top.name.Substring(2), top.name);
		Assert.Equal(0, GameManager.instance.totalNoOfJellies);
		Assert.False(Shown("Jelly 3-3"));
	}

	[Fact]
	public void BoardWithNoMoveIsRebuiltKeepingTheJelliesStanding()
	{
		Play(3);
		Assert.Equal(5, GameManager.instance.totalNoOfJellies);
		ColumnManager.instance.gameColumns[3].RemoveItem(3);
		Board();
		GameManager.instance.isBusy = true;
		Do("wait 0.5");
		Assert.Contains("log: Regenerating level...", Said);
		// The jelly under the removed item at 3-3 is gone, so 4 of the 5 remain after the rebuild.
		Assert.Equal(4, GameManager.instance.totalNoOfJellies);
		Assert.False(Shown("Jelly 3-3"));
		Assert.True(Shown("Jelly 3-2"));
	}
}
