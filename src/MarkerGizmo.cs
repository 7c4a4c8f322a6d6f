using UnityEngine;

/// <summary>
/// Draws a yellow editor-only sphere so an empty marker object can be seen in the Scene view.
/// </summary>
public class MarkerGizmo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, 0.2f);
	}
}
