using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One board column: its foods, one cell a row from the top, and the jelly markers under them.
/// </summary>
public class ColumnScript : MonoBehaviour {

	public int columnIndex;

	// food index of each cell, -1 for a hole or an empty cell
	internal int[] foods;
	internal GameObject[] items;
	private GameObject[] jellies;

	void Start () {
		ColumnStructure structure = LevelStructure.instance.columnStructures[columnIndex];
		int rows = structure.itemAvailability.Length;
		foods = new int[rows];
		items = new GameObject[rows];
		jellies = new GameObject[rows];

		for (int r = 0; r < rows; r++) {
			foods[r] = -1;
			if (structure.itemAvailability[r] != 0 && structure.jelly[r] != 0) {
				jellies[r] = Instantiate(GameManager.instance.jellyPrefab, transform.position + CellPosition(r), Quaternion.identity) as GameObject;
				jellies[r].transform.parent = GlobalGame.backObjectsObj.transform;
				jellies[r].name = "Jelly " + columnIndex + "-" + r;
				GameManager.instance.totalNoOfJellies++;
			}
		}

		Refill();
	}

	Vector3 CellPosition(int r)
	{
		return new Vector3(0, ((foods.Length - 1) / 2.0f - r) * GameManager.instance.gapBetweenObjects, 0);
	}

	/// <summary>
	/// Removes the food in a cell and clears its jelly.
	/// </summary>
	public void RemoveItem(int r)
	{
		if (items[r] != null)
			Destroy(items[r]);
		items[r] = null;
		foods[r] = -1;

		int[] jelly = LevelStructure.instance.columnStructures[columnIndex].jelly;
		if (jelly[r] != 0) {
			jelly[r] = 0;
			Destroy(jellies[r]);
			GameManager.instance.totalNoOfJellies--;
		}
	}

	/// <summary>
	/// Drops the foods into the open cells below, past holes, and fills the top with new ones.
	/// </summary>
	public void Refill()
	{
		int[] availability = LevelStructure.instance.columnStructures[columnIndex].itemAvailability;
		List<GameObject> keptItems = new List<GameObject>();
		List<int> keptFoods = new List<int>();
		for (int r = foods.Length - 1; r >= 0; r--) {
			if (foods[r] >= 0) {
				keptItems.Add(items[r]);
				keptFoods.Add(foods[r]);
			}
		}

		int kept = 0;
		for (int r = foods.Length - 1; r >= 0; r--) {
			if (availability[r] == 0)
				continue;

			if (kept < keptItems.Count) {
				items[r] = keptItems[kept];
				foods[r] = keptFoods[kept];
				kept++;
			} else {
				foods[r] = NewFood(r);
				items[r] = Instantiate(GameManager.instance.items[foods[r]], transform.position, Quaternion.identity) as GameObject;
				items[r].transform.parent = transform;
			}
			Place(r);
		}
	}

	// A random food that makes no line with the two below it or the two to its left.
	int NewFood(int r)
	{
		GameOperations board = GameOperations.instance;
		int food;
		do {
			food = Random.Range(0, GameManager.instance.items.Length);
		} while ((board.FoodAt(columnIndex, r + 1) == food && board.FoodAt(columnIndex, r + 2) == food) ||
		         (board.FoodAt(columnIndex - 1, r) == food && board.FoodAt(columnIndex - 2, r) == food));
		return food;
	}

	/// <summary>
	/// Moves a cell's item into place and names it by row and food.
	/// </summary>
	public void Place(int r)
	{
		items[r].transform.localPosition = CellPosition(r);
		items[r].name = r + " " + GameManager.instance.items[foods[r]].name;
	}
}
