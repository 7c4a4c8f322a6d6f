/*
 * Clicking this object's collider pauses the assigned MainGame, and does nothing if none is
 * assigned.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {
    public MainGame mainGame;

	// Use this for initialization
	void Start () {
	
	}

    private void OnMouseDown()
    {
        if (mainGame != null)
        {
            mainGame.PauseGame();
        }
    }
}
