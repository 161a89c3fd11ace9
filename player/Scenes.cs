/*
 * Builds the main menu and game play scenes in code for Engine, which runs them as the two
 * registered scene builders. Small helpers make named, parented objects, attach components and
 * wire each button to a target and a method name with an optional argument, and the two builders
 * use them to fill every field the game's scripts read. Engine runs a builder with waking switched
 * off, so no Awake or OnEnable fires until the whole scene exists, and fields can be filled in any
 * order. Objects passed to Prefab leave the scene and serve only as originals for copies.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes, the part the editor's scene files play in Unity: an object for
/// every field a script reads, every button wired to the handler its name says. Names are
/// unique, since the player's commands name them.
/// </summary>
public static class Scenes
{
	#region HELPERS
	/// <summary>
	/// Setting activeSelf directly rather than through SetActive skips Engine's refresh; the scene
	/// load wakes everything once building ends.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { activeSelf = active, tag = tag };
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>
	/// Returns the component, not its object; callers reach the object through gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// A null argument makes the click call the method with no parameters. When target is a
	/// GameObject, method is ignored and the click calls SetActive with the argument cast to bool,
	/// so such buttons need true or false. Returns the button's object so labels and locks can be
	/// parented to it.
	/// </summary>
	static GameObject Btn(string name, GameObject parent, Object target, string method, object argument = null, bool active = true)
	{
		Button button = Add<Button>(name, parent, active);
		button.target = target;
		button.method = method;
		button.argument = argument;
		return button.gameObject;
	}

	// A closed panel's tween slides it in from below; an open one has played already.
	static TweenPosition Tween(GameObject go, bool open)
	{
		TweenPosition tween = go.AddComponent<TweenPosition>();
		tween.from = new Vector3(0f, -500f, 0f);
		// Disabled so it stays still until a script plays it; to keeps its default of zero, so an
		// open panel sits at the origin and a closed one at (0, -500, 0).
		tween.enabled = false;
		go.transform.localPosition = open ? tween.to : tween.from;
		return tween;
	}

	static GameObject Trigger(string name, string tag, GameObject parent = null, Vector3 position = default)
	{
		GameObject go = Obj(name, parent, true, tag);
		go.AddComponent<Collider>();
		// Set after parenting, so the position is in world terms: under a parent at the origin,
		// (5, 0, 20) stays (5, 0, 20) locally.
		go.transform.position = position;
		return go;
	}

	static AudioClip[] Clips(string name)
	{
		return new[] { new AudioClip(name + "_1"), new AudioClip(name + "_2") };
	}

	static GameObject[] Children(string name, GameObject parent, int count)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
			list[i] = Obj(name + i, parent);
		return list;
	}

	/// <summary>
	/// Names every child after the store, such as StorePrice1 and StorePack1, so the three stores'
	/// children stay unique. Pack i buys product cp_i through CurrencyPack, and back names the
	/// method the back button calls, which differs by store.
	/// </summary>
	static GameObject Store(string name, GameObject parent, bool active, string back)
	{
		Store store = Add<Store>(name, parent, active);
		store.tweenPos = Tween(store.gameObject, false);
		store.cashPrices = new Text[3];
		for (int i = 0; i < 3; i++) {
			store.cashPrices[i] = Label(name + "Price" + (i + 1), store.gameObject);
			Btn(name + "Pack" + (i + 1), store.gameObject, store, "CurrencyPack", "cp_" + (i + 1));
		}
		Btn(name + "BackBtn", store.gameObject, store, back);
		return store.gameObject;
	}

	static GameObject Prefab(GameObject go)
	{
		// Returns the same object, now out of the scene, so the field it fills holds an original
		// for Instantiate rather than a visible panel.
		Engine.MakePrefab(go);
		return go;
	}
	#endregion

	public static void MainMenu()
	{
		IntegrationManager integration = Add<IntegrationManager>("IntegrationManager");
		SoundController sound = Add<SoundController>("SoundController");
		sound.gameObject.AddComponent<AudioSource>();
		sound.menu_music_clip = new AudioClip("menu_music");
		sound.ingame_music_clip = new AudioClip("ingame_music");
		sound.btn_sound_clip = new AudioClip("button");
		sound.level_complete = new AudioClip("level_complete");
		sound.game_over = new AudioClip("game_over");
		sound.greenRing = new AudioClip("green_ring");
		sound.carCrash = new AudioClip("car_crash");
		sound.starsCollect = new AudioClip("stars_collect");
		sound.notification = new AudioClip("notification");
		sound.GreetingSoundsList = Clips("greeting");
		sound.CrashSoundsList = Clips("crash");
		sound.TrafficSoundsList = Clips("traffic");
		sound.HelpSoundsList = Clips("help");
		GameObject mainCam = Obj("MainCamera");

		GameObject canvas = Obj("Canvas");
		UIController ui = canvas.AddComponent<UIController>();
		ui.canvas = canvas;
		ui.referencescript = integration;
		ui.totalCash = Label("TotalCash", canvas);
		ui.totalScore = Label("TotalScore", canvas);
		ui.unlockAll_txt = Label("UnlockAllPrice", canvas);
		ui.missionModeAnim = new TweenPosition[2];
		for (int i = 0; i < 2; i++) {
			// Mode1Btn and Mode2Btn pass 1 and 2 to PressedMissionMode; their tweens start open,
			// so the buttons sit in place.
			ui.missionModeAnim[i] = Tween(Btn("Mode" + (i + 1) + "Btn", canvas, ui, "PressedMissionMode", i + 1), true);
		}
		// Both stores are built at the root and turned into prefabs, so neither is found by name,
		// listed by show or woken; only a copy made with Instantiate takes part in the scene.
		ui.storeUI = Prefab(Store("Store", null, true, "BackBtnClicked"));
		ui.freeCash = Prefab(Store("FreeCash", null, true, "Back_BtnClicked"));
		ui.moreGames = Obj("MoreGames", canvas, false);
		Btn("MoreGamesCloseBtn", ui.moreGames, ui, "MoreGameBtnEXITClicked");
		Btn("StoreBtn", canvas, ui, "StoreBtnClicked");
		Btn("FreeCashBtn", canvas, ui, "FreeCashBtnClicked");
		Btn("MoreGamesBtn", canvas, ui, "MoreGameBtnClicked");
		Btn("RateUsBtn", canvas, ui, "RateusBtnClicked");
		Btn("ExitBtn", canvas, ui, "ExitBtnClicked");
		Btn("SettingsBtn", canvas, ui, "SettingBtnClicked");
		Btn("DailyBonusBtn", canvas, ui, "DailyBonusBtnClicked");
		Btn("UnlockAllBtn", canvas, ui, "UnlockAll", "unlock_all");

		// Vehicle selection and loading, both hidden until a level is picked.
		VehicleSelection vs = Add<VehicleSelection>("VehicleSelection", canvas, false);
		GameObject screen = vs.gameObject;
		vs.vehicleSelection_UI = screen;
		vs.mainCam = mainCam;
		// Five vehicles, each with one body renderer and five colour materials named like
		// Vehicle2_Color4 for vehicle 2, colour 4.
		vs.vehicleList = Children("Vehicle_", screen, 5);
		vs.vehicleBodyList = new GameObject[5];
		Material[][] materials = new Material[5][];
		for (int v = 0; v < 5; v++) {
			vs.vehicleBodyList[v] = Obj("Body_" + v, vs.vehicleList[v]);
			vs.vehicleBodyList[v].AddComponent<MeshRenderer>();
			materials[v] = new Material[5];
			for (int c = 0; c < 5; c++)
				materials[v][c] = new Material("Vehicle" + v + "_Color" + c);
		}
		vs.vehicleMaterialList_1 = materials[0];
		vs.vehicleMaterialList_2 = materials[1];
		vs.vehicleMaterialList_3 = materials[2];
		vs.vehicleMaterialList_4 = materials[3];
		vs.vehicleMaterialList_5 = materials[4];
		vs.StatsList = Children("Stats_", screen, 5);
		vs.carsPanel = Obj("CarsPanel", screen);
		vs.vehicle_LowerLockList = new GameObject[5];
		vs.ColorList = new GameObject[5];
		vs.ColorBtnList = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// VehicleBtn_i passes i to DirectVehicleShow and holds LowerLock_i, the lock marker
			// the script gets for that vehicle.
			GameObject direct = Btn("VehicleBtn_" + i, vs.carsPanel, vs, "DirectVehicleShow", i);
			vs.vehicle_LowerLockList[i] = Obj("LowerLock_" + i, direct);
			vs.ColorList[i] = Btn("ColorBtn_" + i, screen, vs, "ColorClicked", i);
			vs.ColorBtnList[i] = Btn("ColorBuyBtn_" + i, screen, vs, "ColorBuyBtnClicked", i);
		}
		Btn("LeftBtn", screen, vs, "ArrowBtnClicked", "Left");
		Btn("RightBtn", screen, vs, "ArrowBtnClicked", "Right");
		vs.vehicle_CenterLock = Obj("CenterLock", screen);
		vs.buyBtn = Btn("BuyBtn", screen, vs, "vehicleBuyBtnClicked");
		vs.continueBtn = Btn("ContinueBtn", screen, vs, "ContinueBtnClicked");
		vs.vehicleBuy_txt = Label("VehiclePrice", screen);
		Btn("VehicleBackBtn", screen, vs, "BackBtnClicked");
		vs.MsgPopUp = Obj("EnergyPopUp", screen, false);
		// No method: the target is the popup object itself, so a click with true just shows it.
		Btn("EnergyBtn", vs.carsPanel, vs.MsgPopUp, null, true);
		vs.EnergyMsg = Label("EnergyMsg", vs.MsgPopUp);
		Btn("EnergyWatchBtn", vs.MsgPopUp, vs, "WatchVideoGetEnergy");
		Btn("EnergyBackBtn", vs.MsgPopUp, vs, "BackBtnPopUp");
		// Built inactive, so its OnEnable picks its message only when it is shown.
		PurchasingPopUp purchasing = Add<PurchasingPopUp>("PurchasingPopUp", screen, false);
		vs.purchasingPopUp = purchasing.gameObject;
		purchasing.msg = Label("PurchasingMsg", vs.purchasingPopUp);
		Btn("PurchaseYesBtn", vs.purchasingPopUp, purchasing, "BuyBtnClicked");
		Btn("PurchaseCloseBtn", vs.purchasingPopUp, purchasing, "CloseBtnClicked");

		// Parented to the canvas, not the selection screen, so it can show while that screen is
		// hidden.
		Loading loading = Add<Loading>("LoadingPanel", canvas, false);
		vs.loadingPanel = loading.gameObject;
		loading.levelNo = Label("LevelHeading", vs.loadingPanel);
		loading.ProgressBarPanel = Obj("LoadingBarPanel", vs.loadingPanel);
		loading.ProgressBarSlider = Add<Image>("LoadingBar", loading.ProgressBarPanel);
		// Passes null for the argument to reach the active parameter; the button starts hidden.
		loading.continueBtn = Btn("LoadingContinueBtn", vs.loadingPanel, loading, "ContinueBtnClicked", null, false);

		LevelSelection levels = Add<LevelSelection>("LevelSelection", canvas);
		// The level list starts hidden; CheckToUpdateLevelsUnlock shows it and sets which buttons
		// can be pressed.
		levels.levelsPanel = Obj("LevelsPanel", levels.gameObject, false);
		levels.mainCam = mainCam;
		levels.vehicleSelection_UI = screen;
		levels.levelBtnList = new Button[3];
		for (int i = 0; i < 3; i++) {
			// Level1Btn to Level3Btn pass 1 to 3; the field keeps the Button, not its object.
			levels.levelBtnList[i] = Btn("Level" + (i + 1) + "Btn", levels.levelsPanel, levels, "LevelBtnClicked", i + 1).GetComponent<Button>();
		}
	}

	public static void GamePlay()
	{
		LevelManager levelManager = Add<LevelManager>("LevelManager");
		// One inner array per level: its length sets the level's task count and ring count, so
		// level 1 gets three rings and level 2 two.
		string[][] tasks = { new[] { "Paint", "Washing", "Lifter" }, new[] { "Oil", "Engine" } };
		levelManager.levelList = new Level[tasks.Length];
		for (int l = 0; l < tasks.Length; l++) {
			Level level = Add<Level>("Level_" + (l + 1), levelManager.gameObject);
			level.TotalNoTask = tasks[l].Length;
			level.TaskList = new GameObject[tasks[l].Length];
			for (int t = 0; t < tasks[l].Length; t++)
				level.TaskList[t] = Trigger("YellowRing_" + tasks[l][t], "TargetTask", level.gameObject, new Vector3(0f, 0f, 10f * (t + 1)));
			levelManager.levelList[l] = level;
		}

		// The car is a root named and tagged Player, the name the player's enter, exit and hit
		// commands look up; VehicleControl reads its Rigidbody every frame.
		GameObject car = Obj("Player", null, true, "Player");
		car.AddComponent<Rigidbody>();
		VehicleControl control = car.AddComponent<VehicleControl>();
		PlayerController player = car.AddComponent<PlayerController>();
		// PlayerVehicle_0 to PlayerVehicle_4, matched by index to body renderers and to the
		// colours Color0 to Color4 that LevelManager picks from.
		levelManager.vehicleList = Children("PlayerVehicle_", car, 5);
		levelManager.vehicleBodyList = new MeshRenderer[5];
		levelManager.vehicleColorList = new Material[5];
		for (int i = 0; i < 5; i++) {
			levelManager.vehicleBodyList[i] = Add<MeshRenderer>("PlayerBody_" + i, levelManager.vehicleList[i]);
			levelManager.vehicleColorList[i] = new Material("Color" + i);
		}
		player.arrowPointer = Obj("Arrow", car);
		player.Blast = Obj("Blast", car, false);
		player.starParticlesEffect = Prefab(Obj("StarParticles"));
		Add<VehicleCamera>("VehicleCamera").target = control;
		GameObject mainCam = Obj("MainCamera");
		Obj("Sounds");
		// Each trigger has a Collider so the enter and exit commands can pass it; the two green
		// pointers share one tag.
		Trigger("PaintGate", "PaintGate");
		Trigger("WashGate", "WashGate");
		Trigger("GreenPointer_1", "GreenPointer");
		Trigger("GreenPointer_2", "GreenPointer");
		// The star's collider is a child of the Star object, placed at (5, 0, 20).
		Trigger("StarCollider", "Star", Obj("Star"), new Vector3(5f, 0f, 20f));
		Obj("Hurdles", null, true, "Hurdles");
		Trigger("FinalDestination", "FinalDestination", null, new Vector3(30f, 0f, 50f));

		GameObject canvas = Obj("GameCanvas");
		UIManager ui = canvas.AddComponent<UIManager>();
		ui.canvas = canvas;
		ui.mainCam = mainCam;
		Text timeText = Label("TimeText", canvas);
		foreach (Level level in levelManager.levelList)
			level.TimeText = timeText;
		Btn("PauseBtn", canvas, ui, "GamePause");
		ui.vehiclesBtn = Obj("VehiclesBtn", canvas);
		ui.VehicleControlsPanel = Obj("VehicleControls", canvas);
		ui.taskTimerPanel = Obj("TaskTimerPanel", canvas, false);
		ui.eachTaskTimer_txt = Label("TaskTimerText", ui.taskTimerPanel);
		ui.gameTotalTask_txt = Label("TaskText", canvas);
		ui.taskDesPanel = Tween(Obj("TaskDescription", canvas), false);
		ui.msgTaskDoing = Label("TaskDescriptionMsg", ui.taskDesPanel.gameObject);
		// The same method gets 1 from the open button and 0 from the close button.
		Btn("TaskDescOpenBtn", canvas, ui, "TaskDesciptionPanel", 1);
		Btn("TaskDescCloseBtn", canvas, ui, "TaskDesciptionPanel", 0);
		ui.crashedImg = Obj("CrashedImg", canvas, false);
		ui.TimesupImg = Obj("TimesUpImg", canvas, false);

		GameOverUI gameOver = Add<GameOverUI>("GameOver", canvas, false);
		ui.gameOver = gameOver.gameObject;
		Btn("GameOverReplayBtn", ui.gameOver, gameOver, "Replay");
		Btn("GameOverHomeBtn", ui.gameOver, gameOver, "Home");

		LevelCompleteUI complete = Add<LevelCompleteUI>("LevelComplete", canvas, false);
		ui.levelComplete = complete.gameObject;
		complete.levelBonus_lbl = Label("LevelBonus", ui.levelComplete);
		complete.starCollectBonus_lbl = Label("StarBonus", ui.levelComplete);
		complete.ringBonus_lbl = Label("RingBonus", ui.levelComplete);
		complete.totalBonus_lbl = Label("TotalBonus", ui.levelComplete);
		Btn("NextBtn", ui.levelComplete, complete, "NextPressed");

		BaseUI pause = Add<BaseUI>("Pause", canvas, false);
		ui.pause = pause.gameObject;
		Btn("ResumeBtn", ui.pause, pause, "Resume");
		Btn("PauseReplayBtn", ui.pause, pause, "Replay");
		Btn("PauseHomeBtn", ui.pause, pause, "Home");
		Btn("PauseControlsBtn", ui.pause, pause, "VehicleSettingsClicked");
		Btn("PauseStoreBtn", ui.pause, pause, "StoreBtnClicked");

		ui.controlSettings = Obj("ControlSettings", canvas, false);
		// Targets its own panel with false, so a click hides ControlSettings without any script.
		Btn("ControlsCloseBtn", ui.controlSettings, ui.controlSettings, null, false);
		// Unlike the menu's stores, this one is a hidden child of the canvas, not a prefab.
		ui.storeUI = Store("GameStore", canvas, false, "Back_BtnClicked");

		ui.crashPopUp = Obj("CrashPopUp", canvas, false);
		VideoPopUp video = ui.crashPopUp.AddComponent<VideoPopUp>();
		GenericPopUp popUp = ui.crashPopUp.AddComponent<GenericPopUp>();
		video.uiController = canvas;
		video.FreeCoinpanel = Tween(Obj("FreeCoinPanel", ui.crashPopUp), false);
		Btn("FreeCoinBtn", video.FreeCoinpanel.gameObject, video, "FreeCoinBtnClick");
		Btn("FreeCoinOpenBtn", ui.crashPopUp, video, "FreeCoin", 1);
		popUp.title = Label("CrashTitle", ui.crashPopUp);
		popUp.msg = Label("CrashMsg", ui.crashPopUp);
		// Btn returns the button's object, so CrashBtnText is a label inside WatchVideoBtn.
		popUp.btnText = Label("CrashBtnText", Btn("WatchVideoBtn", ui.crashPopUp, video, "CarRespawnVideo"));
		popUp.backBtn = Btn("CrashBackBtn", ui.crashPopUp, popUp, "BackButtonCLicked");
	}
}
