// The four scenes in build order. Unity loads them from scene files; here each is built in code,
// with blank placeholders for art and the names that the scripts look up.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Loader", Loader);
		Engine.AddScene("Main Menu", Menu);
		Engine.AddScene("Select Level", SelectLevel);
		Engine.AddScene("Lev_01", Level);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are an offset from the parent, or
	/// world coordinates when there is none; the active flag is applied last, once the object is
	/// placed.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	// An object that a tap can hit.
	static GameObject Box(string name, GameObject parent, float x, float y, float z = 0, float size = 1)
	{
		GameObject go = Obj(name, parent, x, y, z);
		// The collider is square in x and y, with a fixed depth of 1 whatever the size.
		go.AddComponent<Collider>().size = new Vector3(size, size, 1);
		return go;
	}

	static TextMesh Text(string name, GameObject parent, float x = 0, float y = 0)
	{
		return Obj(name, parent, x, y).AddComponent<TextMesh>();
	}

	static AudioSource Sound(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<AudioSource>();
	}

	static GameObject Button(string name, GameObject parent, float x, float y, ButtonActionID action, float z = 0)
	{
		// Buttons use a 0.9 box, and the GenericButton's actionID is what tells them apart, not
		// the name: the two CloseButtons in SelectLevel differ only by their actions.
		GameObject go = Box(name, parent, x, y, z, 0.9f);
		go.AddComponent<GenericButton>().actionID = action;
		return go;
	}

	// A popup that hides itself a second after it shows.
	static GameObject Popup(string name, float y = 2)
	{
		// It has no parent and sits at z -2, between the camera at -10 and the board at 0, and it
		// stays inactive until shown; AutoHide's timeUntilHide is left as it is.
		GameObject go = Obj(name, null, 0, y, -2, false);
		go.AddComponent<AutoHide>();
		return go;
	}

	static GameObject MainCamera()
	{
		GameObject cam = Obj("Main Camera", null, 0, 0, -10);
		cam.AddComponent<Camera>();
		return cam;
	}

	static MusicButton Music()
	{
		// MusicButton's music field stays unset here, so SetState only switches the On and Off
		// children, which both start active.
		GameObject go = Box("MusicButton", null, 2.5f, 4.5f);
		MusicButton button = go.AddComponent<MusicButton>();
		button.onObj = Obj("On", go);
		button.offObj = Obj("Off", go);
		return button;
	}

	static void Loader()
	{
		MainCamera();
		LoaderScript loader = Obj("Loader").AddComponent<LoaderScript>();
		// The logos are blank textures that carry only their names.
		loader.logoImage = new Texture2D { name = "LogoImage" };
		loader.logoText = new Texture2D { name = "LogoText" };
	}

	static void Menu()
	{
		MainCamera();
		Sound("MenuTheme", Obj("GlobalGame"));
		Obj("MainMenu").AddComponent<MainMenu>().musicBut = Music();
		Obj("Rays").AddComponent<RotateImage>();
		Button("PlayButton", null, 0, 2, ButtonActionID.SELECT_LEVEL);
		Button("LeaderboardsButton", null, 0, 1, ButtonActionID.SHOW_LEADERBOARDS);
		Button("AchievementsButton", null, 0, 0, ButtonActionID.SHOW_ACHIEVEMENTS);
		Button("LoginButton", null, 0, -1, ButtonActionID.LOGIN_TO_GOOGLE);
		Button("RemoveAdsButton", null, 0, -2, ButtonActionID.REMOVE_ADS);
		Button("FacebookButton", null, -1.5f, -3.5f, ButtonActionID.OPEN_APP_FB_WEBPAGE);
		Button("RateButton", null, 1.5f, -3.5f, ButtonActionID.OPEN_PLAYSTORE_APPPAGE);
		// The level button's object is named "2" and holds a Text child; its LevelButton gets no
		// fields set here.
		GameObject levelButton = Box("2", null, -2.5f, 4.5f);
		Text("Text", levelButton);
		levelButton.AddComponent<LevelButton>();
	}

	static void SelectLevel()
	{
		GameObject cam = MainCamera();
		SelectLevelScript map = Obj("SelectLevel").AddComponent<SelectLevelScript>();
		// Twenty icons, one for each level that GlobalGame.InitLevels builds.
		map.levelIcons = new GameObject[20];
		for (int i = 0; i < map.levelIcons.Length; i++)
		{
			// The icons zigzag up the map, with even i at x -1.5 and odd i at 1.5, two units
			// apart: i = 3 sits at (1.5, 6) and the last, i = 19, at y 38.
			GameObject icon = Box("Level " + (i + 1), null, i % 2 == 0 ? -1.5f : 1.5f, 2 * i);
			SelectLevelIconScript script = icon.AddComponent<SelectLevelIconScript>();
			script.levelIdx = i;
			script.lockerObj = Obj("Locker", icon);
			script.numberObj = Obj("Number", icon, active: false);
			script.textLevNumber = script.numberObj.AddComponent<TextMesh>();
			script.hatIcon = Obj("HatIcon", icon, active: false);
			script.sparksPos = icon.transform;
			map.levelIcons[i] = icon;
		}
		map.selectSparks = Obj("Sparks");
		map.currCamScrollObj = cam.transform;
		// The scroll limits are plain markers at the camera's z of -10: CamMin at y 0 with the
		// first icon, and CamMax at y 34.
		map.minCamScrollObj = Obj("CamMin", null, 0, 0, -10).transform;
		map.maxCamScrollObj = Obj("CamMax", null, 0, 34, -10).transform;
		map.minCamScrollObj.gameObject.AddComponent<MarkerGizmo>();
		map.maxCamScrollObj.gameObject.AddComponent<MarkerGizmo>();
		// The hat count is a child of the camera, 4.5 above it, so it moves as the camera scrolls;
		// hatsAmountObject is that same object.
		map.textCookHatCount = Text("HatCount", cam, 0, 4.5f);
		map.hatsAmountObject = map.textCookHatCount.gameObject;
		map.selectIconSound = Sound("SelectSound", cam);

		// the panels and buttons ride on the camera, in front of the map
		map.unlockLevelPanel = Obj("UnlockPanel", cam, 0, 0, 5, false);
		// The hat label is a TextMesh two levels down, under an UnlockLevel child of the panel.
		Text("hatLabel", Obj("UnlockLevel", map.unlockLevelPanel));
		Button("UnlockButton", map.unlockLevelPanel, 0, 0, ButtonActionID.UNLOCK_LEVEL);
		Button("CloseButton", map.unlockLevelPanel, 0, -1, ButtonActionID.CLOSE_UNLOCK_LEVEL);
		Button("MoreHatsButton", map.unlockLevelPanel, 0, -2, ButtonActionID.UNLOCKLEVEL_GET_MORE_HATS);
		map.buyHatsPanel = Obj("BuyHatsPanel", cam, 0, 0, 5, false);
		Button("Pack1", map.buyHatsPanel, 0, 1, ButtonActionID.BUY_HATS_AMOUNT1);
		Button("Pack2", map.buyHatsPanel, 0, 0, ButtonActionID.BUY_HATS_AMOUNT2);
		Button("Pack3", map.buyHatsPanel, 0, -1, ButtonActionID.BUY_HATS_AMOUNT3);
		Button("CloseButton", map.buyHatsPanel, 0, -2, ButtonActionID.CLOSE_BUY_HATS);
		map.messagePanel = Obj("MessagePanel", cam, 0, 3, 5, false);
		// The message panel hides itself after 1.5 seconds, a delay set only here; the Popup
		// objects in Level keep AutoHide's own value.
		map.messagePanel.AddComponent<AutoHide>().timeUntilHide = 1.5f;
		Text("text", map.messagePanel);
		Text("text2", map.messagePanel);
		map.helpPanel = Box("HelpPanel", cam, 0, 0, 4, 10);
		// Box leaves the help panel active, so it is switched off afterwards; its collider spans
		// 10 units across.
		map.helpPanel.SetActive(false);
		Button("HelpButton", cam, 2.5f, -4.5f, ButtonActionID.SHOW_HELP_IN_SELECTLEVEL, 5);
		map.loginPromoObj = Button("LoginPromo", cam, -2.5f, -4.5f, ButtonActionID.LOGIN_TO_GOOGLE, 5);
		// The cook head and the AdsRemoved marker sit on the same spots as LoginPromo and
		// RemoveAds but start hidden.
		map.loginPromoCookHeadObj = Obj("LoginPromoCookHead", cam, -2.5f, -4.5f, 5, false);
		map.removeAdsObj = Button("RemoveAds", cam, 2.5f, -3.5f, ButtonActionID.REMOVE_ADS, 5);
		map.removeAdsCompletedObj = Obj("AdsRemoved", cam, 2.5f, -3.5f, 5, false);
		Box("BackButton", cam, -2.5f, 4.5f, 5).AddComponent<SelectLevelBackButton>();

		// The scroll script gets the same marker objects and panels as the map script, so both act
		// on one set of instances.
		SelectLevelCamScroll scroll = cam.AddComponent<SelectLevelCamScroll>();
		scroll.startObj = map.minCamScrollObj.gameObject;
		scroll.endObj = map.maxCamScrollObj.gameObject;
		scroll.currObj = cam;
		scroll.unlockLevelPanel = map.unlockLevelPanel;
		scroll.messageBoxPanel = map.messagePanel;
		scroll.buyHatsPanel = map.buyHatsPanel;
	}

	static GameObject EndPanel(string name)
	{
		// The pause and failed panels share this layout, with Retry above Map at 0.5 either side
		// of the centre; unlike a Popup, these start active.
		GameObject panel = Obj(name, null, 0, 0, -2);
		Button("RetryButton", panel, 0, 0.5f, ButtonActionID.RETRY);
		Button("MapButton", panel, 0, -0.5f, ButtonActionID.SELECT_LEVEL);
		return panel;
	}

	static GameObject Theme(string name)
	{
		// Each theme is an object with one child AudioSource named Sound; MainGame is given the
		// object, not the sound.
		GameObject theme = Obj(name);
		Sound("Sound", theme);
		return theme;
	}

	static void Level()
	{
		MainCamera();
		// BackObjects sits at z 1, behind the board at 0.
		Obj("BackObjects", null, 0, 0, 1);
		MainGame game = Obj("MainGame").AddComponent<MainGame>();
		game.levStartPanel = Obj("StartPanel", null, 0, 0, -2);
		// The target label is nested StartPanel, then LevPreparePanel, then TargetValue.
		Text("TargetValue", Obj("LevPreparePanel", game.levStartPanel));
		game.levCompletedPanel = Obj("CompletedPanel", null, 0, 0, -2);
		GameObject completed = Obj("LevCompletedPanel", game.levCompletedPanel);
		Text("ScoreValue", completed, 0, 1);
		Text("TimeValue", completed, 0, 0.5f);
		Box("EndBackButton", game.levCompletedPanel, -1, -1).AddComponent<EndBackButton>();
		Box("EndNextButton", game.levCompletedPanel, 1, -1).AddComponent<EndNextButton>();
		game.pausePanel = EndPanel("PausePanel");
		game.levelFailedPanel = EndPanel("FailedPanel");
		game.spiceDonePanel = Popup("SpiceDonePanel");
		game.effect_CookHead = Popup("CookHead");
		game.effect_Great = Popup("Great");
		game.effect_Super = Popup("Super");
		game.effect_Yeah = Popup("Yeah");
		game.cookHatsIconAnim = Popup("NewHat", 4.5f);
		game.themeObj_Meadow = Theme("Meadow");
		game.themeObj_Beach = Theme("Beach");
		game.themeObj_Forest = Theme("Forest");
		game.themeObj_Winter = Theme("Winter");
		game.textCooksHatsNo = Text("HatsNo", null, 1.2f, 4.5f);
		// ProgressBar scales its own x to the cooked share and writes "shown/full" into a TextMesh
		// on its own object, which is why the TextMesh goes on Progress itself; the ProgressBar
		// parent holds the bar's place at y 4.
		game.progressBar = Obj("Progress", Obj("ProgressBar", null, 0, 4)).AddComponent<ProgressBar>();
		game.progressBar.gameObject.AddComponent<TextMesh>();
		game.ingameBackButton = Box("BackButton", null, -2.5f, 4.5f);
		game.ingameBackButton.AddComponent<BackButton>().mainGame = game;
		// This music button is not stored anywhere; nothing else in the scene links to it.
		Music();
		GameObject sounds = Obj("Sounds");
		// Each public field of MainGame typed AudioSource gets its own source under Sounds, named
		// after the field, so a new field of that type is wired with no change here.
		foreach (FieldInfo field in typeof(MainGame).GetFields())
			if (field.FieldType == typeof(AudioSource))
				field.SetValue(game, Sound(field.Name, sounds));

		GameManager manager = Obj("GameManager").AddComponent<GameManager>();
		manager.scoreText = Text("Score", null, 0, 4.5f);
		manager.splashPrefab = Engine.Prefab(Obj("Splash"));
		// AutoDestroy goes on the object that Engine.Prefab returned, the same one splashPrefab
		// holds.
		manager.splashPrefab.AddComponent<AutoDestroy>();
		manager.jellyPrefab = Engine.Prefab(Obj("Jelly"));
		// The order of the five foods gives the food index that ColumnScript stores, and NewFood
		// draws it from 0 to 4.
		string[] foods = { "Tomato", "Carrot", "Onion", "Pepper", "Mushroom" };
		manager.items = new GameObject[foods.Length];
		for (int i = 0; i < foods.Length; i++)
			manager.items[i] = Engine.Prefab(Box(foods[i], null, 0, 0, 0, 0.8f));
		Obj("ColumnManager", null, 0, 0.5f).AddComponent<ColumnManager>();
		Obj("LevelStructure").AddComponent<LevelStructure>();
		BoilingPot pot = Obj("BoilingPot", null, 0, -4.5f).AddComponent<BoilingPot>();
		// The pot shares the same prefab array, so GameManager.items and BoilingPot.items stay in
		// one order.
		pot.items = manager.items;
		// GameOperations reaches the pot only through this field, when TakeLines adds each cooked
		// line to it.
		Obj("GameOperations").AddComponent<GameOperations>().boilingPot = pot;
	}
}
