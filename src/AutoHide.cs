/*
 * Starts a countdown from timeUntilHide whenever the object becomes visible, and deactivates it
 * when the countdown ends.
 */
using UnityEngine;

public class AutoHide : MonoBehaviour {
	private float currTimer=0;
	public float timeUntilHide=1f;

	// Use this for initialization
	void Start () {
	

	}
	
	void Awake () {
	}


	void OnBecameVisible() {
		currTimer = timeUntilHide;

	}
	void Update () {

		// A zero timer means no countdown is running.
		if (currTimer > 0) {
			currTimer -= Time.deltaTime;
			if (currTimer <= 0) {
				currTimer = 0;
					gameObject.SetActive(false);
			}
		}
	}
}
