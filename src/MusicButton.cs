using UnityEngine;

/// <summary>
/// Turns the music on and off and remembers the choice.
/// </summary>
public class MusicButton : MonoBehaviour {

	public AudioSource music;
	public GameObject onObj;
	public GameObject offObj;

	public void SetState(bool on)
	{
		if (onObj != null)
			onObj.SetActive(on);
		if (offObj != null)
			offObj.SetActive(!on);

		if (music != null)
		{
			if (on)
				music.Play();
			else
				music.Stop();
		}
	}

	void OnMouseDown()
	{
		GlobalGame.musicOn = !GlobalGame.musicOn;
		SetState(GlobalGame.musicOn);
		GlobalGame.SavePlayerData();
	}
}
