using System;
using System.IO;
using Billing;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as a player would: the player's own commands over the engine stand-in's frames,
// with what it prints kept in Said.
public abstract class PlayerTest
{
	readonly StringWriter output = new StringWriter();

	static PlayerTest()
	{
		Scenes.Register();
	}

	protected PlayerTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Store.answerPaid = false;
		GlobalGame.playerCookHatsNo = 0;
		GlobalGame.musicOn = true;
		GlobalGame.hideAds = false;
		GlobalGame.bannerView = null;
		GlobalGame.currentScore = 0;
		Engine.quit = false;
	}

	protected string Said { get { return output.ToString(); } }

	// From the splash to the menu, then the commands.
	protected void Start(params string[] commands)
	{
		Engine.LoadScene(0);
		Do("wait 1.2");
		Do(commands);
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Do(command);
	}

	protected static bool Shown(string path)
	{
		return GameObject.Find(path) != null;
	}

	protected static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<TextMesh>().text;
	}

	// Opens a level from the map, after the menu commands, and taps its start panel away.
	protected void Play(int level, string menuCommand = "wait 0")
	{
		for (int idx = 1; idx < level; idx++)
			PlayerPrefs.SetInt("Level" + idx + "Locked", 0);
		Start(menuCommand, "tap PlayButton", "tap Level " + level, "wait 1.1", "tap", "wait 1.1", "tap");
	}

	static ColumnScript Column(int c)
	{
		return ColumnManager.instance.gameColumns[c];
	}

	// A board with no line and no move, food (c + 2r) % 5 in each open cell, then the cells
	// given as column, row, food.
	protected static void Board(params int[] cells)
	{
		foreach (ColumnScript column in ColumnManager.instance.gameColumns)
			for (int r = 0; r < column.foods.Length; r++)
				if (column.foods[r] >= 0)
					Set(column.columnIndex, r, (column.columnIndex + 2 * r) % 5);
		for (int i = 0; i < cells.Length; i += 3)
			Set(cells[i], cells[i + 1], cells[i + 2]);
	}

	static void Set(int c, int r, int food)
	{
		Column(c).foods[r] = food;
		Column(c).Place(r);
	}

	protected static GameObject Item(int c, int r)
	{
		return Column(c).items[r];
	}

	protected void Swap(int c1, int r1, int c2, int r2)
	{
		Do("tap Column " + c1 + "/" + Item(c1, r1).name, "tap Column " + c2 + "/" + Item(c2, r2).name);
	}

	// A line of carrots across the top row from the left, made by the swap of (2,0) and (2,1).
	protected void MakeLine(int length)
	{
		Board(0, 0, 1, 1, 0, 1, 2, 1, 1, 3, 0, length > 3 ? 1 : 3, 4, 0, length > 4 ? 1 : 4);
		Swap(2, 0, 2, 1);
	}
}
