using UnityEngine;

public class AutoDestroy : MonoBehaviour {

	private float timeToDie=0.9f;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		timeToDie -= Time.deltaTime;
		// Destroys the object on the first frame after 0.9 seconds have passed.
		if(timeToDie<0){
			Destroy (gameObject);
		}
	}
}
