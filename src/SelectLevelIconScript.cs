/*
 * Drives one level-select icon: it drifts slowly around its start position, grows while pressed,
 * and switches to the unlocked look when Unlock is called.
 */
using UnityEngine;

public class SelectLevelIconScript : MonoBehaviour {

	public bool locked = true;
	public int levelIdx;
	public GameObject lockerObj;
	public GameObject numberObj;

	public GameObject star1Obj;
	public GameObject star2Obj;
	public GameObject star3Obj;
	public Transform sparksPos;
	public GameObject hatIcon;

	public TextMesh textLevNumber;
	public int price;

	private Vector3 originalPos;
	private Vector3 randomPos;

	// Use this for initialization
	void Start () 
	{
		originalPos = gameObject.transform.position;
		ComputeNewRandomPos();
	}
	
	// Update is called once per frame
	void Update () 
	{
	    Vector3 newPos = transform.position;
	    // Using Time.deltaTime as the lerp factor covers only a small part of the gap each frame,
	    // so the icon eases toward its target instead of jumping.
	    newPos = Vector3.Lerp(newPos, originalPos + randomPos, Time.deltaTime);
	    transform.position = newPos;
	}

	void ComputeNewRandomPos()
	{
		float scaleAmount = 0.1f;
		// Offsets fall within ±0.1 on each axis, and the Invoke below reschedules this method, so
		// a new drift target is picked about once a second.
		randomPos.Set(Random.Range(-scaleAmount, scaleAmount),
		              Random.Range(-scaleAmount, scaleAmount),
		              Random.Range(-scaleAmount, scaleAmount));

		Invoke ("ComputeNewRandomPos", 1.0f);
	}

	void OnMouseDown()
	{
		// make grow 
		transform.localScale *= 1.2f;
	}

	void OnMouseUp()
	{
		// Releasing restores unit scale, not any earlier scale.
		transform.localScale = Vector3.one;
	}

	public void Unlock()
	{
		locked = false;
		lockerObj.SetActive(false);
		numberObj.SetActive(true);

		// The hat icon shows only for a level that still has a price in cook hats.
		if (price > 0)
		{
			if (hatIcon != null)
				hatIcon.SetActive(true);
		}
		else
		{
			if (hatIcon != null)
				hatIcon.SetActive(false);
		}
	}

	public void SetRating(int rating)
	{
		if (rating > 0 && lockerObj.activeSelf)
		{
			if (rating == 1)
			{
				star1Obj.SetActive(true);
				star2Obj.SetActive(false);
				star3Obj.SetActive(false);
			}
			else if (rating == 2)
			{
				star1Obj.SetActive(true);
				star2Obj.SetActive(true);
				star3Obj.SetActive(false);
			}
			else if (rating == 3)
			{
				star1Obj.SetActive(true);
				star2Obj.SetActive(true);
				star3Obj.SetActive(true);
			}
		}
	}
}
