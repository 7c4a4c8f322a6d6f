using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The board's rules: tap a food and then a neighbour to swap them; lines of three or more are
/// cooked, the foods above fall and new lines are taken until the board is still.
/// </summary>
public class GameOperations : MonoBehaviour {

	public static GameOperations instance;
	public BoilingPot boilingPot;

	private ColumnScript selectedColumn;
	private int selectedRow = -1;
	private float timerToNextStep;
	private float stepInterval = 0.3f;

	void Awake() {
		instance = this;
	}

	public void Restart()
	{
		selectedColumn = null;
		selectedRow = -1;
	}

	void Update () {

		if (GlobalGame.gameplayPaused || GlobalGame.mainGame.bLevelEnded)
			return;

		if (GameManager.instance.isBusy) {
			timerToNextStep -= Time.deltaTime;
			if (timerToNextStep <= 0)
				TakeLines();
			return;
		}

		if (!Input.GetMouseButtonDown(0))
			return;

		// find the tapped food
		RaycastHit hit;
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) || hit.collider.transform.parent == null)
			return;
		ColumnScript column = hit.collider.transform.parent.GetComponent<ColumnScript>();
		if (column == null)
			return;
		int row = System.Array.IndexOf(column.items, hit.collider.gameObject);

		if (selectedColumn != null && IsNeighbour(selectedColumn.columnIndex, selectedRow, column.columnIndex, row)) {
			Swap(selectedColumn.columnIndex, selectedRow, column.columnIndex, row);

			// a swap that makes no line swaps back
			if (FindLines().Count == 0) {
				Swap(selectedColumn.columnIndex, selectedRow, column.columnIndex, row);
			} else {
				GameManager.instance.isBusy = true;
				timerToNextStep = stepInterval;
			}
			Restart();
		} else {
			selectedColumn = column;
			selectedRow = row;
		}
	}

	bool IsNeighbour(int c1, int r1, int c2, int r2)
	{
		return (c1 == c2 && Mathf.Abs(r1 - r2) == 1) || (r1 == r2 && Mathf.Abs(c1 - c2) == 1);
	}

	/// <summary>
	/// The food in a cell, or -1 for a hole, an empty cell or a cell off the board.
	/// </summary>
	public int FoodAt(int c, int r)
	{
		ColumnScript[] columns = ColumnManager.instance.gameColumns;
		if (c < 0 || c >= columns.Length || columns[c] == null || columns[c].foods == null || r < 0 || r >= columns[c].foods.Length)
			return -1;
		return columns[c].foods[r];
	}

	void Swap(int c1, int r1, int c2, int r2)
	{
		SwapFoods(c1, r1, c2, r2);
		ColumnScript col1 = ColumnManager.instance.gameColumns[c1];
		ColumnScript col2 = ColumnManager.instance.gameColumns[c2];

		GameObject item = col1.items[r1];
		col1.items[r1] = col2.items[r2];
		col2.items[r2] = item;
		col1.items[r1].transform.parent = col1.transform;
		col2.items[r2].transform.parent = col2.transform;

		col1.Place(r1);
		col2.Place(r2);
	}

	// Swaps the foods only, as the rules see them; the items stay where they are.
	void SwapFoods(int c1, int r1, int c2, int r2)
	{
		ColumnScript col1 = ColumnManager.instance.gameColumns[c1];
		ColumnScript col2 = ColumnManager.instance.gameColumns[c2];

		int food = col1.foods[r1];
		col1.foods[r1] = col2.foods[r2];
		col2.foods[r2] = food;
	}

	/// <summary>
	/// Every line of three or more, each as { column, row, column step, row step, length, food }.
	/// </summary>
	public List<int[]> FindLines()
	{
		List<int[]> lines = new List<int[]>();
		int columns = ColumnManager.instance.gameColumns.Length;
		for (int c = 0; c < columns; c++) {
			for (int r = 0; r < LevelStructure.instance.numberOfRows; r++) {
				int food = FoodAt(c, r);
				if (food < 0)
					continue;

				// across, then down, from the first food of each run
				for (int dir = 0; dir < 2; dir++) {
					int dc = 1 - dir;
					int dr = dir;
					if (FoodAt(c - dc, r - dr) == food)
						continue;
					int length = 1;
					while (FoodAt(c + dc * length, r + dr * length) == food)
						length++;
					if (length >= 3)
						lines.Add(new int[] { c, r, dc, dr, length, food });
				}
			}
		}
		return lines;
	}

	// Cooks the lines found and refills the columns; a still board with no move left is rebuilt.
	void TakeLines()
	{
		List<int[]> lines = FindLines();
		if (lines.Count == 0) {
			GameManager.instance.isBusy = false;
			if (!HasMove())
				GlobalGame.bRegenerateLevel = true;
			return;
		}

		foreach (int[] line in lines) {
			int length = line[4];
			for (int i = 0; i < length; i++)
				ColumnManager.instance.gameColumns[line[0] + line[2] * i].RemoveItem(line[1] + line[3] * i);

			GlobalGame.currentScore += 10 * length;
			boilingPot.AddNewItemsInThePot(line[5], length);

			if (length == 4) {
				GlobalGame.mainGame.ShowTextEffect();
			} else if (length >= 5) {
				GlobalGame.mainGame.ShowCookHeadEffect();
				GlobalGame.mainGame.AddNewCookHats(1);
			}
		}
		GameManager.instance.scoreText.text = "" + GlobalGame.currentScore;

		foreach (ColumnScript column in ColumnManager.instance.gameColumns)
			column.Refill();
		timerToNextStep = stepInterval;
	}

	/// <summary>
	/// True when some swap of two neighbouring foods makes a line.
	/// </summary>
	public bool HasMove()
	{
		int columns = ColumnManager.instance.gameColumns.Length;
		for (int c = 0; c < columns; c++) {
			for (int r = 0; r < LevelStructure.instance.numberOfRows; r++) {
				for (int dir = 0; dir < 2; dir++) {
					int c2 = c + 1 - dir;
					int r2 = r + dir;
					if (FoodAt(c, r) < 0 || FoodAt(c2, r2) < 0)
						continue;
					SwapFoods(c, r, c2, r2);
					bool line = FindLines().Count > 0;
					SwapFoods(c, r, c2, r2);
					if (line)
						return true;
				}
			}
		}
		return false;
	}
}
