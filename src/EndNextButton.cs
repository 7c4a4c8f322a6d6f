using UnityEngine;

public class EndNextButton : MonoBehaviour {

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
		// The scene is loaded by name, so "Select Level" must be in the build.
		Application.LoadLevel("Select Level");
		
	}
	
}
