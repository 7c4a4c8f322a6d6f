using UnityEngine;

public class ColumnManager : MonoBehaviour {

	public static ColumnManager instance;
	internal ColumnScript[] gameColumns;
	internal int numberOfColumns=0;

	void Awake() {
		instance = this;
	}

	// Use this for initialization
	void Start () {

	}

	//--------------------------------
	// METHODS
	//--------------------------------
	
	public void  ClearLevel(){
				int c = transform.childCount;
				for (int i = 0; i < c; ++i) {
						Destroy (transform.GetChild (i).gameObject);
				}
				// Destroy only takes effect at frame end, so the children are also detached to
				// leave the hierarchy at once.
				transform.DetachChildren ();
	}

	public void StartColumns(){

				//find how many columns are in the current level structure
				numberOfColumns = LevelStructure.instance.numberOfColumns;
				gameColumns = new ColumnScript[numberOfColumns];
				for (int i = 0; i < gameColumns.Length; i++) {
						GameObject clone = new GameObject();
						gameColumns[i]=clone.AddComponent<ColumnScript>();
						clone.transform.parent=transform;
						clone.name="Column "+i.ToString();
				}

				//place all the columns in their correct positions
				float startPosition = 2.5f;
		
		// Centres the row on zero: 3 columns with gap 2 start at 2, giving 2, 0, -2; 4 columns
		// start at 3, giving 3, 1, -1, -3.
		if (numberOfColumns % 2 == 1) {
						startPosition = numberOfColumns / 2 * GameManager.instance.gapBetweenObjects;
				} else {
						startPosition = numberOfColumns / 2 * GameManager.instance.gapBetweenObjects - GameManager.instance.gapBetweenObjects*0.5f;
				}

				for (int i = 0; i < gameColumns.Length; i++) {
						//only set a column into place if it is used in the current level
						if (i < numberOfColumns) {
								gameColumns[i].columnIndex=i;
								gameColumns[i].transform.localPosition = new Vector3 (startPosition - i * (GameManager.instance.gapBetweenObjects), 0, 0);
						}	else{
								Destroy(gameColumns[i].gameObject);
						}
				}
		ColumnScript[] temp=gameColumns;
		gameColumns=new ColumnScript[numberOfColumns];
		for (int i=0;i<numberOfColumns;i++) {
				gameColumns[i]=temp[i];		
		}


	}
}
