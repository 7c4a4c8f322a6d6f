/*
 * Collects item prefab indices through AddNewItemsInThePot and spawns one of them every 0.3
 * seconds at a randomized spot above the pot. Each spawned item gets a FallInPot component, so
 * items drop into the pot one at a time until the queue is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoilingPot : MonoBehaviour {

	public GameObject[] items;

	private List<int> itemsToAdd=new List<int>();
	private float timerToNextSpawn;
	private float spawnInterval=0.3f;

	// Use this for initialization
	void Start () {
		timerToNextSpawn = spawnInterval;

	}
	
	// Update is called once per frame
	void Update () {

		timerToNextSpawn -= Time.deltaTime;

		if (timerToNextSpawn <= 0) {
				timerToNextSpawn=spawnInterval;
			SpawnNewItem();
		}

	}

	public void AddNewItemsInThePot(int idx, int count){

		for( int i = 0; i < count; i ++ )
		{
			itemsToAdd.Add(idx);
		}
	}


	//--------------------------------
	// EVENTS
	//--------------------------------
	void SpawnNewItem(){
		if (itemsToAdd.Count > 0) {
			// Taking from the end makes the most recently queued index spawn first, and idx must
			// be a valid index into items.
			int itemIdx = itemsToAdd [itemsToAdd.Count - 1];
						GameObject creat = Instantiate (items [itemIdx], transform.position + new Vector3 (Random.Range (-0.4f, 0.6f), 1.3f, Random.Range (-0.5f, -0.35f)), Quaternion.identity) as GameObject;
			itemsToAdd.RemoveAt(itemsToAdd.Count-1);
			creat.AddComponent("FallInPot");
		}
	}
}
