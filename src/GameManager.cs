using UnityEngine;

/// <summary>
/// The play scene's shared pieces: item and jelly prefabs, spacing, score text and board state.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager instance;

	public float gapBetweenObjects = 0.8f;
	public GameObject splashPrefab;
	public GameObject jellyPrefab;

	// One prefab per food, in the same order as BoilingPot.items.
	public GameObject[] items;

	public TextMesh scoreText;

	internal int totalNoOfJellies;
	internal bool isBusy;

	void Awake() {
		instance = this;
	}

	void Start () {
		scoreText.text = "" + GlobalGame.currentScore;
	}
}
