/*
 * Drags currObj vertically with the pointer, kept between the heights of startObj and endObj. A
 * press starts a drag only when none of the three panels is shown. While dragging, each frame
 * recomputes the position from the press point, and releasing the button ends the drag.
 */
using UnityEngine;

public class SelectLevelCamScroll : MonoBehaviour {

	public GameObject startObj;
	public GameObject endObj;
	public GameObject currObj;

	private float startScrollY;
	private float currScrollDist;
	private float currObjStartScrollY;
	private bool bScrolling;

	public GameObject unlockLevelPanel;
	public GameObject messageBoxPanel;
	public GameObject buyHatsPanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (currObj == null || startObj == null || endObj == null)
			return;

		if (Input.GetMouseButtonDown(0))
		{
			// check if panel is shown
			if (!unlockLevelPanel.activeSelf &&
				!messageBoxPanel.activeSelf &&
			    !buyHatsPanel.activeSelf &&
			    !bScrolling)
			{
				// start scrolling
				bScrolling = true;
				startScrollY = Input.mousePosition.y;
				currObjStartScrollY = currObj.transform.localPosition.y;
			}
		}

		if (bScrolling)
		{
			// compute scrolly
			currScrollDist = (Input.mousePosition.y - startScrollY) * 0.02f;

			// scroll down
			Vector3 newPos = currObj.transform.localPosition;
			newPos.y = currObjStartScrollY - currScrollDist;

			// clamp pos
			if (newPos.y < startObj.transform.localPosition.y)
				newPos.y = startObj.transform.localPosition.y;

			if (newPos.y > endObj.transform.localPosition.y)
				newPos.y = endObj.transform.localPosition.y;

			// update cam pos
			currObj.transform.localPosition = newPos;
		}

		if (Input.GetMouseButtonUp(0))
		{
			if (bScrolling)
			{
				bScrolling = false;
			}
		}
	}
}
