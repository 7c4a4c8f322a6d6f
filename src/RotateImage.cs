using UnityEngine;

public class RotateImage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Spins about Z at 2.5 degrees per second, independent of frame rate.
		transform.Rotate(0.0f, 0.0f, Time.deltaTime * 2.5f);
	}
}
