using UnityEngine;

public class EndBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//--------------------------------
	// EVENTS
	//--------------------------------
	void OnMouseDown () {
		// The scene is loaded by name, so "Main Menu" must be in the build.
		Application.LoadLevel("Main Menu");
			
	}
	
}
