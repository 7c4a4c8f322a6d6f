using UnityEngine;

public class SelectLevelBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// Returns to the menu scene by name, so the scene name must match the build settings.
		Application.LoadLevel("Main Menu");
	}
}
