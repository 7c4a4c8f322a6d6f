using UnityEngine;

public class SelectLevelScript : MonoBehaviour {

	private bool bDrag;
	private float startDragY;
	private float dragAmount;

	public GameObject selectSparks;
	public GameObject[] levelIcons;

	public TextMesh textCookHatCount;
	public GameObject unlockLevelPanel;

	private int selectedLevelIdx;
	private SelectLevelIconScript selectedLevelScript;

	public GameObject messagePanel;

	public Transform currCamScrollObj;
	public Transform maxCamScrollObj;
	public Transform minCamScrollObj;
	public GameObject buyHatsPanel;

	public GameObject hatsAmountObject;

	private float helpPanelOnTime;
	public GameObject helpPanel;

	private bool bLaunchAfterHelpPanelClose;

	public AudioSource selectIconSound;

	public GameObject loginPromoObj;
	public GameObject loginPromoCookHeadObj;

	public GameObject removeAdsObj;
	public GameObject removeAdsCompletedObj;


	// Use this for initialization
	void Start () {
	
		// init levels
		GlobalGame.InitLevels();

		UpdateUnlockedLevels();

		// update cook hat number
		UpdateCookHatNumber();

		// set script in global game
		GlobalGame.selectLevelScript = this;

		// get the right theme
		if (GlobalGame.musicOn)
			GlobalGame.PlayMenuTheme(true);
	}
	
	void ShowMessage(string text1, string text2)
	{
		if (messagePanel != null)
		{
			messagePanel.transform.FindChild("text").GetComponent<TextMesh>().text = text1;
			messagePanel.transform.FindChild("text2").GetComponent<TextMesh>().text = text2;
			messagePanel.SetActive(true);
		}
	}

	private void UpdateUnlockedLevels()
	{
		int noOfIcons = levelIcons.Length;
		
		int selectedLevelIcon = 0;

		// Unlock levels mecha
		for (int idx = 0; idx < noOfIcons; idx++)
		{
			// Icons are matched to gameLevels by array position, so levelIcons must be in level
			// order and no longer than gameLevels.
			SelectLevelIconScript currIconScript = levelIcons[idx].GetComponent<SelectLevelIconScript>();
			
			// update icon price
			currIconScript.price = GlobalGame.gameLevels[idx].cookHatsPrice;
			currIconScript.locked = GlobalGame.gameLevels[idx].locked;
			
			currIconScript.textLevNumber.text = "" + (currIconScript.levelIdx + 1);
			if (!currIconScript.locked)
			{
				currIconScript.Unlock();
				// Remembers the last unlocked icon so the sparks and camera start at the furthest
				// level reached; with none unlocked it stays at the first icon.
				selectedLevelIcon = idx;
			}
		}
		
		Vector3 sparklesPos = levelIcons[selectedLevelIcon].GetComponent<SelectLevelIconScript>().sparksPos.position;
		selectSparks.transform.position = sparklesPos;
		
		// Actualizare pozitie camera
		if (currCamScrollObj != null)
		{
			Vector3 camPos = currCamScrollObj.position;
			camPos.y = sparklesPos.y;

			// clamp position
			if (camPos.y < minCamScrollObj.position.y)
				camPos.y = minCamScrollObj.position.y;

			if (camPos.y > maxCamScrollObj.position.y)
				camPos.y = maxCamScrollObj.position.y;

			currCamScrollObj.position = camPos;
		}
	}

	public void UpdateCookHatNumber()
	{
		if (textCookHatCount != null)
		{
			textCookHatCount.text = "" + GlobalGame.playerCookHatsNo + "x";
		}

		if (hatsAmountObject != null)
		{
			// hide and show buy hats animation
			hatsAmountObject.SetActive(false);
			// Toggling off then on restarts the object's animation, giving visible feedback after
			// each change.
			hatsAmountObject.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Exit game if Back button pressed
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Main Menu");
		}

		// check if just logged in from select level
		if (loginPromoObj != null && loginPromoObj.activeSelf)
		{
			// The promo is replaced once sign-in succeeds, checked every frame while it is shown.
			if (Social.localUser.authenticated)
			{
				loginPromoObj.SetActive(false);

				if (loginPromoCookHeadObj)
					loginPromoCookHeadObj.SetActive(true);
			}
		}
		
		// check if just removed ads
		if (removeAdsObj != null && removeAdsObj.activeSelf)
		{
			if (GlobalGame.hideAds)
			{
				removeAdsObj.SetActive(false);
				
				if (removeAdsCompletedObj)
					removeAdsCompletedObj.SetActive(true);

			}
		}

		// check if help panel is active
		if (helpPanel && helpPanel.activeSelf)
			helpPanelOnTime += Time.deltaTime;

		// measure the drag, so a scroll released over an icon is no tap
		if (Input.GetMouseButtonDown(0))
		{
			bDrag = true;
			startDragY = Input.mousePosition.y;
		}

		if (bDrag)
			dragAmount = Input.mousePosition.y - startDragY;

		if (Input.GetMouseButtonUp(0))
		{
			if (helpPanel && helpPanel.activeSelf)
			{
				// check if it's been on screen a while
				if (helpPanelOnTime > 1.0f)
				{
					helpPanel.SetActive(false);
					
					if (bLaunchAfterHelpPanelClose)
					{
						bLaunchAfterHelpPanelClose = false;
						ShowMessage("Entering", "level...");
						
						Invoke("LaunchLevel", 1.0f);			
					}
				}

				// While the help panel is up, a release never reaches the level icons.
				return;
			}

			// check if dragAmount under 20
			if (Mathf.Abs(dragAmount) < 20)
			{
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				// check if we hit the level
				if (Physics.Raycast(ray, out hit))
				{
					// Check if we hit a level
					GameObject selectedObj = hit.collider.gameObject;
					
					
					if (selectedObj)
					{
						// button selected, get script and set script pos
						SelectLevelIconScript selectedScript = selectedObj.GetComponent("SelectLevelIconScript") as SelectLevelIconScript;
						if (selectedScript != null && !selectedScript.locked)
						{
							// check if level is locked
							if (GlobalGame.gameLevels[selectedScript.levelIdx].cookHatsPrice > 0)
							{
								// show unlock level panel
								if (unlockLevelPanel != null)
								{
									// update cook hat text number
									Transform hatNoObject = unlockLevelPanel.transform.FindChild("UnlockLevel").FindChild("hatLabel");
									if (hatNoObject != null)
									{
										TextMesh hatNoText = hatNoObject.gameObject.GetComponent<TextMesh>();
										hatNoText.text = "" + GlobalGame.gameLevels[selectedScript.levelIdx].cookHatsPrice + "x";
									}

									unlockLevelPanel.SetActive(true);
									selectedLevelIdx = selectedScript.levelIdx;
									selectedLevelScript = selectedScript;
								}
							}
							else
							{


								// play select icon sound
								if (selectIconSound)
									selectIconSound.Play();
								
								// Pornire joc
								GlobalGame.PlayMenuTheme(false);
								GlobalGame.levelIdxToLoad = selectedScript.levelIdx;
								GlobalGame.currentScore = 0;
								
								// check if first or second level -> show help panel
								if (GlobalGame.levelIdxToLoad == 0 || GlobalGame.levelIdxToLoad == 1)
								{
									ShowHelpPanel();
									bLaunchAfterHelpPanelClose = true;
								}
								else
								{
									// show quick help panel and launch level
									ShowMessage("Entering", "level...");

									// Waits one second so the loading message appears before the
									// blocking scene load.
									Invoke("LaunchLevel", 1.0f);			
								}
							}
						}
					}
				}
			}
			
			bDrag = false;
		}
	}

	public void LaunchLevel()
	{
		// Every level uses the same scene; which level to build is read from
		// GlobalGame.levelIdxToLoad.
		Application.LoadLevel("Lev_01");
	}

	public void UnlockLevel()
	{
		// check if there are enough cookHats
		if (GlobalGame.gameLevels[selectedLevelIdx].cookHatsPrice > GlobalGame.playerCookHatsNo)
		{
			ShowMessage("Not enough", "cook hats!");
		}
		else
		{
			// hide unlock level panel
			if (unlockLevelPanel != null)
				unlockLevelPanel.SetActive(false);
			
			// update cook hat number in player data
			GlobalGame.playerCookHatsNo -= GlobalGame.gameLevels[selectedLevelIdx].cookHatsPrice;
			UpdateCookHatNumber();
			
			// update level to reset price and save levels
			GlobalGame.gameLevels[selectedLevelIdx].cookHatsPrice = 0;
			
			// unlock selected icon
			if (selectedLevelScript != null)
			{
				// update price to 0
				selectedLevelScript.price = 0;
				selectedLevelScript.Unlock();
			}
			
			// save player data and level data
			GlobalGame.SavePlayerData();
			GlobalGame.SaveLevelData();

			ShowMessage("Level", "unlocked!");
		}
	}

	public void OpenBuyHatsPanel()
	{
		if (buyHatsPanel != null)
			buyHatsPanel.SetActive(true);
	}

	public void CloseBuyHatsPanel()
	{
		if (buyHatsPanel != null)
			buyHatsPanel.SetActive(false);
	}

	public void ShowHelpPanel()
	{
		if (helpPanel)
		{
			helpPanelOnTime = 0;
			helpPanel.SetActive(true);
		}
	}

	public void HideUnlockLevelPanel()
	{
		// hide unlock level panel
		if (unlockLevelPanel != null)
			unlockLevelPanel.SetActive(false);
	}
}
