/*
 * A clickable button that checks for its own clicks every frame with raycasts. A left press that
 * hits this object's collider swaps the normal visual for the pressed one and plays any attached
 * clip. A left release anywhere restores the visuals. If that release also hits this object, the
 * action chosen by actionID runs. Actions load a scene, call into GlobalGame and its select-level
 * script, open external pages, or sign in to the platform social service.
 */
using UnityEngine;

public class GenericButton : MonoBehaviour 
{
	/// <summary>
	/// Set only by a press on this button; a release does nothing unless a press started here.
	/// </summary>
	bool pressed;
	public GameObject normalObj;
	public GameObject pressedObj;
	public ButtonActionID actionID;
	
	void Start()
	{
		pressed = false;
		// Only the pressed visual is hidden here, so normalObj must start active in the scene.
		if (pressedObj != null)
			pressedObj.SetActive(false);
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			// Only the nearest collider hit counts; anything in front of the button blocks the
			// click.
			if (Physics.Raycast (ray, out hit)) 
			{
				GameObject hitObject = hit.collider.gameObject;
				
				if(hitObject == gameObject)
				{
					OnMouseDownCustom();
				}
			}
		}
		// Every button gets each release, so all of them reset, but only a pressed one acts.
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			bool hitButton = false;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) 
			{
				GameObject hitObject = hit.collider.gameObject;
				
				if(hitObject == gameObject)
				{
					hitButton = true;
					OnMouseUpCustom(true);
				}
			}
			
			// A release away from the button still restores the visuals but fires no action.
			if(hitButton == false)
				OnMouseUpCustom(false);
		}
	}
	
	void OnMouseDownCustom() 
	{
		pressed = true;
		// The normal visual is hidden only when a pressed visual exists, so a button without
		// pressedObj keeps its normal look.
		if (pressedObj != null)
		{
			pressedObj.SetActive(true);
			if (normalObj != null)
				normalObj.SetActive(false);
		}
		// Uses the attached AudioSource's clip, played at the button's position at full volume.
		if (audio) AudioSource.PlayClipAtPoint(audio.clip, transform.position, 1.0f);
	}
	
	void OnMouseUpCustom(bool makeEvent) 
	{
		if (pressed == true)
		{
			pressed = false;
			if (normalObj != null)
				normalObj.SetActive(true);
			if (pressedObj != null)
				pressedObj.SetActive(false);
			if (makeEvent == true)
			{
				switch (actionID)
				{
					case ButtonActionID.SELECT_LEVEL:
						Application.LoadLevel ("Select Level");
						break;
					case ButtonActionID.RETRY:
						GlobalGame.mainGame.RetryLevel();
						break;
					case ButtonActionID.CLOSE_UNLOCK_LEVEL:
						if (GlobalGame.selectLevelScript != null)
						{
							GlobalGame.selectLevelScript.HideUnlockLevelPanel();
						}
						break;
					case ButtonActionID.UNLOCK_LEVEL:
						if (GlobalGame.selectLevelScript != null)
						{
							GlobalGame.selectLevelScript.UnlockLevel();
						}
						break;
					case ButtonActionID.CLOSE_BUY_HATS:
						if (GlobalGame.selectLevelScript != null)
						{
							GlobalGame.selectLevelScript.CloseBuyHatsPanel();
						}
						break;
					// The buy-hats panel closes before the purchase request starts.
					case ButtonActionID.BUY_HATS_AMOUNT1:
						if (GlobalGame.selectLevelScript != null)
						{
							GlobalGame.selectLevelScript.CloseBuyHatsPanel();
						}
						GlobalGame.BuyHats(IAP_ID.IAP_PACK1);
						break;
					case ButtonActionID.BUY_HATS_AMOUNT2:
						if (GlobalGame.selectLevelScript != null)
						{
							GlobalGame.selectLevelScript.CloseBuyHatsPanel();
						}
						GlobalGame.BuyHats(IAP_ID.IAP_PACK2);
						break;
					case ButtonActionID.BUY_HATS_AMOUNT3:
						if (GlobalGame.selectLevelScript != null)
						{
							GlobalGame.selectLevelScript.CloseBuyHatsPanel();
						}
						GlobalGame.BuyHats(IAP_ID.IAP_PACK3);
						break;
					// Replaces the unlock panel with the buy-hats panel.
					case ButtonActionID.UNLOCKLEVEL_GET_MORE_HATS:
						if (GlobalGame.selectLevelScript != null)
						{
							GlobalGame.selectLevelScript.HideUnlockLevelPanel();
						}
						if (GlobalGame.selectLevelScript != null)
						{
							GlobalGame.selectLevelScript.OpenBuyHatsPanel();
						}
						break;
					case ButtonActionID.OPEN_APP_FB_WEBPAGE:
						Application.OpenURL ("https://www.facebook.com/examplepuzzlegamepage");
						break;
					case ButtonActionID.OPEN_PLAYSTORE_APPPAGE:
						Application.OpenURL ("market://details?id=com.example.puzzlegame");
						break;
					case ButtonActionID.SHOW_LEADERBOARDS:
						// When the user is not signed in, the request is recorded in GlobalGame
						// and sign-in starts with OnAuthCB as the callback.
						if (Social.localUser.authenticated == false) 
						{
							GlobalGame.bEnterLeaderboardAfterLogin = true;
							Social.localUser.Authenticate(GlobalGame.OnAuthCB);
						}
						else
						{
							GlobalGame.ShowLeaderboard();	
						}
						break;
					case ButtonActionID.SHOW_ACHIEVEMENTS:
						if (Social.localUser.authenticated == false) 
						{
							GlobalGame.bEnterAchievementsAfterLogin = true;
							Social.localUser.Authenticate(GlobalGame.OnAuthCB);
						}
						else
						{
							GlobalGame.ShowAchievements();	
						}
						break;
					case ButtonActionID.LOGIN_TO_GOOGLE:
						// Starts sign-in only when not already authenticated; otherwise this
						// action does nothing.
						if (Social.localUser.authenticated == false) 
						{
							Social.localUser.Authenticate(GlobalGame.OnAuthCB);
						}
						break;	
					case ButtonActionID.SHOW_HELP_IN_SELECTLEVEL:
						if (GlobalGame.selectLevelScript != null)
						{
							GlobalGame.selectLevelScript.ShowHelpPanel ();
						}
						break;
					case ButtonActionID.REMOVE_ADS:
						GlobalGame.RemoveAds();
						break;
				}
			}
		}
	}
}
