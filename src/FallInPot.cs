/*
 * Makes a spawned item spin and sink at 2 units per second, then destroys it after 0.7 seconds. At
 * the 0.5 second mark it spawns a splash, plays a drip sound and increments the ProgressBar by
 * one.
 */
using UnityEngine;

public class FallInPot : MonoBehaviour {


	private GameObject splashPrefab;

	private float timeToDie = 0.7f;
	private float timeToSplash = 0.5f;

	private int dir=1;

	// Use this for initialization
	void Start () {
	
		transform.Rotate (0, 0,  Random.Range (100, 360));
		// Values 51 to 99 flip the spin, so about half the items turn the other way.
		if (Random.Range (0,100) > 50) {
			dir=-1;
				
		}
	}

	// Update is called once per frame
	void Update () {

		transform.position += new Vector3 (0, -2f*Time.deltaTime, 0);
		transform.Rotate (0, 0, dir*Time.deltaTime * 200);

		timeToDie -= Time.deltaTime;
		if(timeToDie<0){
			Destroy (gameObject);
		}

		if(timeToSplash>0){
			timeToSplash-=Time.deltaTime;
			if(timeToSplash<=0){
					Instantiate (GameManager.instance.splashPrefab, transform.position, Quaternion.identity);

					GlobalGame.mainGame.MakeWaterDripSound(); // sfx

					// Needs a ProgressBar object with a Progress child in the scene.
					GameObject go=GameObject.Find("ProgressBar");
					GameObject progressGO=go.transform.Find("Progress").gameObject;
					ProgressBar bar=(ProgressBar) progressGO.GetComponent("ProgressBar");
					bar.Increment(1);
			}
		}
	}
}
