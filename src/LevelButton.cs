using UnityEngine;

public class LevelButton : MonoBehaviour {
	
	public int levelNo;
	
	
	// Use this for initialization
	void Start () {

		// Set level text
		GameObject text = transform.FindChild("Text").gameObject;
		text.GetComponent<TextMesh>().text = name;
	}
	
	void OnMouseDown()
	{
				// The scene is loaded by build index, so this object's name must be a whole number
				// or int.Parse throws.
				Application.LoadLevel (int.Parse(name));
	}
}
