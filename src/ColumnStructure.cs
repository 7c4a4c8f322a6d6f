/// <summary>
/// One board column, one entry a cell from the top: itemAvailability 0 is a hole, jelly 1 is a
/// jelly still standing.
/// </summary>
[System.Serializable]
public class ColumnStructure
{
	public int[] itemAvailability;
	public int[] jelly;

	public ColumnStructure(int rows)
	{
		itemAvailability = new int[rows];
		jelly = new int[rows];
	}
}
