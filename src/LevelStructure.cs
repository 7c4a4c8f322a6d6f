using UnityEngine;

/// <summary>
/// The board of the level being played: one ColumnStructure per column.
/// </summary>
public class LevelStructure : MonoBehaviour {

	public static LevelStructure instance;

	public int numberOfColumns = 7;
	public int numberOfRows = 7;
	public ColumnStructure[] columnStructures;

	void Awake() {
		instance = this;

		columnStructures = new ColumnStructure[numberOfColumns];
		for (int i = 0; i < numberOfColumns; i++) {
			columnStructures[i] = new ColumnStructure(numberOfRows);
		}
	}
}
