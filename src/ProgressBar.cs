using UnityEngine;

/// <summary>
/// Counts the foods cooked in the pot; when it is full the dish is done and the level ends.
/// </summary>
public class ProgressBar : MonoBehaviour {

	public int fullValue;

	private int value;
	private bool bFull;

	public void Increment(int no)
	{
		value += no;
		int shown = value < fullValue ? value : fullValue;

		transform.localScale = new Vector3((float) shown / fullValue, 1, 1);
		TextMesh text = GetComponent<TextMesh>();
		if (text != null)
			text.text = shown + "/" + fullValue;

		if (!bFull && value >= fullValue)
		{
			bFull = true;
			GlobalGame.mainGame.SpiceDone();
			GlobalGame.mainGame.LevelCompleted();
		}
	}
}
