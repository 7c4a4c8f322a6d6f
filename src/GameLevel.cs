/*
 * Holds one level's data: its index, locked flag, a target defaulting to 100, two integer grids, a
 * theme number and a price.
 */
using UnityEngine;

public class GameLevel
{
	public static int THEME_MEADOW = 0;
	public static int THEME_BEACH = 1;
	public static int THEME_FOREST = 2;
	public static int THEME_WINTER = 3;
	
	public int levelIdx;
	public bool locked = true;
	public int levelTarget = 100;
	public int [,] levelStructure;
	public int [,] levelJelly;
	public int themeID = 0;
	public int cookHatsPrice;
}
