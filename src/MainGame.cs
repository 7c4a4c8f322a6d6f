/*
 * Runs the play scene. Start reads the GameLevel chosen by GlobalGame.levelIdxToLoad, shows its
 * theme and target, and leaves gameplay paused with prepareLevel set. In Update, the first mouse
 * release copies the level's item and jelly grids into LevelStructure, starts the columns and
 * unpauses. A GlobalGame.bRegenerateLevel request instead clears and rebuilds the board. Other
 * scripts reach this object through GlobalGame.mainGame to trigger effects, sounds, hat rewards
 * and the end of the level, where LevelCompleted chooses the completed or failed panel from the
 * remaining jelly count.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class MainGame : MonoBehaviour 
{
	public GameObject levCompletedPanel;
	public GameObject levStartPanel;
	public GameObject pausePanel;
	public GameObject spiceDonePanel;
	public GameObject levelFailedPanel;

	public ProgressBar progressBar;
	public GameObject ingameBackButton;

	/// <summary>
	/// Seconds of unpaused play, added up in Update until bLevelEnded is set, and shown on the
	/// completed panel.
	/// </summary>
	private float levelTime;
	/// <summary>
	/// Set by LevelCompleted, which stops levelTime from growing.
	/// </summary>
	public bool bLevelEnded;

	// text effects
	public GameObject effect_CookHead;
	public GameObject effect_Great;
	public GameObject effect_Super;
	public GameObject effect_Yeah;

	// themes
	public GameObject themeObj_Meadow;
	public GameObject themeObj_Beach;
	public GameObject themeObj_Forest;
	public GameObject themeObj_Winter;

	public TextMesh textCooksHatsNo;
	public GameObject cookHatsIconAnim;

	public AudioSource cookHeadSound;
	public AudioSource powerUp1Sound;
	public AudioSource powerUp2Sound;
	public AudioSource powerUp3Sound;
	public AudioSource newHadSound;
	public AudioSource waterDrip1Sound;
	public AudioSource waterDrip2Sound;
	public AudioSource waterDrip3Sound;
	public AudioSource levelCompleteSound;
	public AudioSource levelFailedSound;
	public AudioSource spiceDoneSound;

	void Start () 
	{
		// initialize game levels data
		GlobalGame.InitLevels();

		// Registered globally so other scripts can call back into this scene's effects and
		// end-of-level handling.
		GlobalGame.mainGame = this;
		
		GlobalGame.backObjectsObj = GameObject.Find("BackObjects");

		// Play stays paused until the first tap in Update consumes prepareLevel.
		GlobalGame.gameplayPaused = true;
		GlobalGame.prepareLevel = true;

		if (levCompletedPanel)
			levCompletedPanel.SetActive(false);
		
		if (pausePanel)
			pausePanel.SetActive(false);


		// hack to get the music on the global game object in the play scene
		GameObject musicButObj = GameObject.Find("MusicButton");
		MusicButton musicBut = null;
		if (musicButObj)
			musicBut = musicButObj.GetComponent<MusicButton>();

		
		// get level to set theme and music on music button (TRICKERY)
		GameLevel globGameLevel = GlobalGame.gameLevels[GlobalGame.levelIdxToLoad];
		if (globGameLevel != null)
		{
			// Enables exactly one of the four theme objects and points the music button at that
			// theme's child "Sound" source. A theme ID outside 0 to 3 leaves the theme objects as
			// they are in the scene.
			switch (globGameLevel.themeID)
			{
				case 0:		// Meadow
				{
					themeObj_Meadow.SetActive(true);
					themeObj_Beach.SetActive(false);
					themeObj_Forest.SetActive(false);
					themeObj_Winter.SetActive(false);

					if (musicBut)
						musicBut.music = themeObj_Meadow.transform.FindChild("Sound").gameObject.GetComponent<AudioSource>();

					break;
				}
				case 1:		// Beach
				{
					themeObj_Meadow.SetActive(false);
					themeObj_Beach.SetActive(true);
					themeObj_Forest.SetActive(false);
					themeObj_Winter.SetActive(false);

					if (musicBut)
						musicBut.music = themeObj_Beach.transform.FindChild("Sound").gameObject.GetComponent<AudioSource>();

					break;
				}
				case 2:		// Forest
				{
					themeObj_Meadow.SetActive(false);
					themeObj_Beach.SetActive(false);
					themeObj_Forest.SetActive(true);
					themeObj_Winter.SetActive(false);

					if (musicBut)
						musicBut.music = themeObj_Forest.transform.FindChild("Sound").gameObject.GetComponent<AudioSource>();

					break;
				}
				case 3:		// Winter
				{
					themeObj_Meadow.SetActive(false);
					themeObj_Beach.SetActive(false);
					themeObj_Forest.SetActive(false);
					themeObj_Winter.SetActive(true);

					if (musicBut)
						musicBut.music = themeObj_Winter.transform.FindChild("Sound").gameObject.GetComponent<AudioSource>();

					break;
				}
			}
		}


		// show panel for level starting
		if (levStartPanel)
		{
			Transform targetPanel = levStartPanel.transform.Find("LevPreparePanel");
			
			TextMesh targetValue = targetPanel.FindChild("TargetValue").gameObject.GetComponent<TextMesh>();
			// For example, a levelTarget of 30 is shown as "30 items".
			targetValue.text = "" + globGameLevel.levelTarget + " items";     	
			
			levStartPanel.SetActive(true);
		}

		// Hide panels
		bLevelEnded = false;

		progressBar.fullValue = globGameLevel.levelTarget;
		progressBar.Increment(0);

		if (levelFailedPanel != null)
			levelFailedPanel.SetActive(false);
		
		if (ingameBackButton)
			ingameBackButton.SetActive(false);

		// set music state on music button
		if (musicBut)
			musicBut.SetState(GlobalGame.musicOn);

		// update cooks hats no
		UpdateCookHatsNo();
	}
	
	
	void Update () 
	{
		// Quit
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape only opens the pause panel, and further presses are ignored while the game is
			// paused.
			if (!GlobalGame.gameplayPaused)
			{
				PauseGame();
			}
		}

		// check if level ended
		if (!GlobalGame.gameplayPaused && !bLevelEnded)
			levelTime += Time.deltaTime;

		// check if we need to regenerate level
		if (GlobalGame.bRegenerateLevel)
		{
			// This branch is checked first, so a regenerate request and a level-start tap never
			// run in the same frame.
			Debug.Log("Regenerating level...");
			GlobalGame.bRegenerateLevel = false;
			
			// get all child objects of back objects and delete them
			if (GlobalGame.backObjectsObj != null)
			{
				// Unity's Destroy takes effect after the frame, so the child count and the indices
				// stay stable while this loop runs.
				int backChildsNo = GlobalGame.backObjectsObj.transform.childCount;
				GameObject currObj = null;
				
				for (int idx = 0; idx < backChildsNo; idx++)
				{
					currObj = GlobalGame.backObjectsObj.transform.GetChild(idx).gameObject;
					
					if (currObj != null)
						Destroy(currObj);
				}
			}

			// reset total no of jellies
			GameManager.instance.totalNoOfJellies = 0;
			// The board objects are destroyed first, then the columns are cleared and restarted,
			// then game operations are restarted and the busy flag is released.
			ColumnManager.instance.ClearLevel();
			ColumnManager.instance.StartColumns();

			GameOperations.instance.Restart();
			GameManager.instance.isBusy = false;
		}
		else if (Input.GetMouseButtonUp(0) && GlobalGame.prepareLevel)
		{

			// set level values
			GameLevel currGameLevel = GlobalGame.gameLevels[GlobalGame.levelIdxToLoad];

			// add extra item depending on the number of level
			LevelStructure currLevel = LevelStructure.instance;
			// The level grids are indexed [item, row], while LevelStructure holds one
			// ColumnStructure per row, so grid element [idx2, idx] goes to slot idx2 of column
			// structure idx.
			for (int idx = 0; idx < currLevel.numberOfRows; idx++)
			{
				ColumnStructure currColumnStructure = currLevel.columnStructures[idx];
				
				for (int idx2 = 0; idx2 < currColumnStructure.itemAvailability.Length; idx2++)
				{
					currColumnStructure.itemAvailability[idx2] = currGameLevel.levelStructure[idx2, idx];
					currColumnStructure.jelly[idx2] = currGameLevel.levelJelly[idx2, idx];
				}
			}
						
			// Start columns
			ColumnManager.instance.StartColumns();
			
			// "Hide" start level panel
			if (levStartPanel)
				levStartPanel.SetActive(false);
			
			// show back button
			if (ingameBackButton != null)
				ingameBackButton.SetActive(true);
			
			
			
			// Clearing prepareLevel means this branch runs only once per scene load.
			GlobalGame.gameplayPaused = false;
			GlobalGame.prepareLevel = false;
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		Debug.Log ("OnApplicationPause: " + pauseStatus);

		// Going to the background pauses the game only if it was running, so a level that is
		// already paused or still preparing is left as it is.
		if (!GlobalGame.gameplayPaused && pauseStatus)
		{
			PauseGame();
		}
	}

	public void UpdateCookHatsNo()
	{
		if (textCooksHatsNo != null)
		{
			textCooksHatsNo.text = "x" + GlobalGame.playerCookHatsNo;
		}
	}

	public void LevelFailed()
	{
		// play level failed sound
		if (levelFailedSound)
			levelFailedSound.Play();

		if (levelFailedPanel != null)
			levelFailedPanel.SetActive(true);

		ingameBackButton.SetActive(false);
	}

	public void MakeWaterDripSound()
	{
		// Range(0, 100) on ints yields 0 to 99. Values 0 to 32 pick the first drip, 33 to 65 the
		// second and 66 to 99 the third.
		int rnd = UnityEngine.Random.Range(0, 100);
		if (rnd < 33)
			waterDrip1Sound.Play();
		else if (rnd < 66)
			waterDrip2Sound.Play();
		else
			waterDrip3Sound.Play();
	}

	public void SpiceDone()
	{
		if (spiceDonePanel != null)
		{
			spiceDonePanel.SetActive(true);
		}

		if (spiceDoneSound)
			spiceDoneSound.Play();
	}

	public void AddNewCookHats(int no)
	{
		// play sound for new cook hat
		if (newHadSound)
			newHadSound.Play();

		// The new hat total is saved at once, so the reward is kept even if the level is not
		// completed.
		GlobalGame.playerCookHatsNo +=  no;
		UpdateCookHatsNo();
		GlobalGame.SavePlayerData();
		
		if (cookHatsIconAnim != null)
			cookHatsIconAnim.SetActive(true);
	}

	public void PauseGame()
	{
		GlobalGame.gameplayPaused = true;
		pausePanel.SetActive(true);
	}

	public void ShowTextEffect()
	{
		// Same split as the drip sounds: 33, 33 and 34 of the 100 values go to Great, Super and
		// Yeah.
		int rnd = UnityEngine.Random.Range(0, 100);

		if (rnd < 33)
		{
			effect_Great.SetActive(true);

			if (powerUp1Sound)
				powerUp1Sound.Play();
		}
		else if (rnd < 66)
		{
			effect_Super.SetActive(true);

			if (powerUp2Sound)
				powerUp2Sound.Play();
		}
		else
		{
			effect_Yeah.SetActive(true);

			if (powerUp3Sound)
				powerUp3Sound.Play();
		}
	}

	public void ShowCookHeadEffect()
	{
		// unlock cook head achievement
		GlobalGame.UnlockNewAchievement(GlobalGame.ACH_MAGIC_COOK);

		if (effect_CookHead != null)
		{
			effect_CookHead.SetActive(true);
		}

		if (cookHeadSound)
			cookHeadSound.Play();
	}

	public void LevelCompleted()
	{
		bLevelEnded = true;

		// unlock first play achievement
		GlobalGame.UnlockNewAchievement(GlobalGame.ACH_FIRST_PLAY);
		// Level indices 6 through 19 request the seasons achievement on each completion in that
		// range.
		if (GlobalGame.levelIdxToLoad >= 6 &&
			GlobalGame.levelIdxToLoad < 20)
		{
			GlobalGame.UnlockNewAchievement(GlobalGame.ACH_4_SEASONS);
		}


		int currentTotalNoOfJellies = GameManager.instance.totalNoOfJellies;
		
		// Any jelly left on the board turns the completion into a failure, though the achievements
		// above are already requested by then.
		if (currentTotalNoOfJellies > 0)
		{
			LevelFailed();
		}
		else
		{
			if (levelCompleteSound)
				levelCompleteSound.Play();

			// make next level active
			GlobalGame.UnlockNextLevel(GlobalGame.levelIdxToLoad);
			
			if (ingameBackButton)
				ingameBackButton.SetActive(false);
			
			// unlock first food cooked achievement
			GlobalGame.UnlockNewAchievement(GlobalGame.ACH_FIRST_FOOD_COOKED);

			// submit score
			GlobalGame.SubmitNewScore(GlobalGame.currentScore);

			if (levCompletedPanel)
			{
				Transform complPanel = levCompletedPanel.transform.Find("LevCompletedPanel");
				
				// Update score
				TextMesh textScore = complPanel.FindChild("ScoreValue").gameObject.GetComponent("TextMesh") as TextMesh;
				textScore.text = GameManager.instance.scoreText.text;
					
				///Update level time
				TextMesh textTime = complPanel.FindChild("TimeValue").gameObject.GetComponent("TextMesh") as TextMesh;
				// Adding 0.5 before truncating rounds to the nearest second. For example, 125.6 s
				// becomes 126, which is 2 minutes 6 seconds and is shown as "02:06", because
				// minutes and seconds below 10 both get a leading zero.
				int iSeconds = (int) (levelTime+0.5f);
				int minutes = iSeconds / 60;
				int seconds = iSeconds - minutes * 60;
				string minutesText = (minutes < 10 ? "0" : "") + minutes;
				if (seconds < 10)
				{
					textTime.text = minutesText + ":0" + seconds;
				}
				else
				{
					textTime.text = minutesText + ":" + seconds;
				}
				
				levCompletedPanel.SetActive(true);
			}
		}
	}

	public void RetryLevel()
	{
		// Reloads the play scene. Start then rebuilds the level from the unchanged
		// GlobalGame.levelIdxToLoad, so the same level restarts.
		Application.LoadLevel("Lev_01");
	}

}
