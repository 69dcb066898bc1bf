using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code the scene that the engine's scene file would hold (see
/// ../shared/GAME.md): the tagged objects, the prefabs, every UI script on its own object with the
/// children it looks up, and the scene buttons wired to their handlers. Art and sound are blank
/// placeholders.
/// </summary>
public static class Scene {
	/// <summary>
	/// Set in Build just before the UI section. ui and button hang every UI object under it, so
	/// they must not run before that.
	/// </summary>
	static Transform canvas;
	/// <summary>
	/// Every object made by asset is added here and taken out of the scene at the end of Build.
	/// Build clears it first, so a rebuild does not handle the previous scene's prefabs again.
	/// </summary>
	static System.Collections.Generic.List<GameObject> prefabs = new System.Collections.Generic.List<GameObject> ();

	/// <summary>
	/// Empties the engine's scene and builds the game's scene with its save folder; the first frame
	/// then starts every script.
	/// </summary>
	public static GameController Build(string saveFolder){
		// Resetting first means a second Build starts from an empty scene, rather than adding a
		// second set of tagged objects beside the first.
		Engine.Reset ();
		prefabs.Clear ();
		Application.persistentDataPath = saveFolder;
		GameObject controllerObject = make ("GameController", "GameController");
		add<AudioSource> (controllerObject);
		GameController gc = add<GameController> (controllerObject);
		add<UIController> (controllerObject);
		// add gives a null Texture[] field only 10 blanks and leaves Sprite[] fields null, so both
		// clothing arrays are set here at 133 entries each, named ClothingTexture0 to
		// ClothingTexture132 and ClothingIcon0 to ClothingIcon132.
		gc.clothingTextures = blanks<Texture> ("ClothingTexture", 133);
		gc.clothingIcons = blanks<Sprite> ("ClothingIcon", 133);
		gc.gLight = add<Light> (make ("Light"));

		GameObject mainCamera = make ("MainCamera", "MainCamera");
		add<Camera> (mainCamera);
		mainCamera.transform.position = new Vector3 (0f, 20f, 0f);
		mainCamera.transform.rotation = Quaternion.Euler (60f, 0f, 0f);
		GameObject freeCamera = make ("FreeCamera", "FreeCamera");
		add<Camera> (freeCamera);
		freeCamera.transform.rotation = Quaternion.Euler (20f, 0f, 0f);
		add<TargetSphereController> (make ("TargetSphere", "TargetSphere"));
		make ("DistanceSphere", "DistanceSphere");
		GameObject floor = make ("RaycastFloor", "RaycastFloor");
		// Physics.Raycast only tests objects whose layer is in the mask, so the floor must sit on
		// the Raycast layer for a ray masked to that layer to hit it.
		floor.layer = LayerMask.NameToLayer ("Raycast");
		add<BoxCollider> (floor);
		GameObject cameraParent = make ("MainCameraParent", "MainCameraParent", null, true);
		GameObject cameraRig = make ("CameraRig", "Untagged", cameraParent.transform, true);
		add<Camera> (cameraRig);
		add<CameraControl> (cameraRig);

		//prefabs
		gc.gLRCorgi = corgi ("Corgi");
		// The Rigidbody makes the corgi the moving side in Physics.Step. Only a sphere with a
		// Rigidbody is tested against spheres without one, so obstacles and checks, which have
		// none, are what it runs into.
		add<Rigidbody> (gc.gLRCorgi);
		add<Animator> (gc.gLRCorgi);
		add<SphereCollider> (gc.gLRCorgi).radius = 0.5f;
		add<CorgiController> (gc.gLRCorgi);
		// The lead corgi gets no Rigidbody or collider, so Physics.Step neither moves it nor
		// reports its touches.
		gc.gHRCorgi = corgi ("LeadCorgi");
		add<LeadCorgiController> (gc.gHRCorgi);
		gc.gObstacleCrate = obstacle ("Crate", 1f);
		gc.gObstacleTent = obstacle ("Tent", 1.5f);
		add<ObstacleTentController> (gc.gObstacleTent);
		gc.gObstacleUmbrella = obstacle ("Umbrella", 1f);
		add<ObstacleUmbrellaController> (gc.gObstacleUmbrella);
		gc.gObstaclePost1 = obstacle ("Post1", 0.5f);
		gc.gObstaclePost2 = obstacle ("Post2", 0.5f);
		gc.gObstaclePalmTree = obstacle ("PalmTree", 1f);
		gc.gObstacleVolleyBallNet = obstacle ("VolleyBallNet", 1.5f);
		gc.gObstacleBoat = obstacle ("Boat", 2f);
		add<ObstacleBoatController> (gc.gObstacleBoat);
		add<EnterStageLeft> (gc.gObstacleBoat);
		gc.gObstacleLifeGuardChair = obstacle ("LifeGuardChair", 1f);
		gc.gAttackObstacleDolphin = obstacle ("Dolphin", 1f);
		gc.gAttackObstacleDolphin.tag = "AttackObstacle";
		add<MoveDown> (gc.gAttackObstacleDolphin);
		gc.gShell = prop ("Shell", "Doodad");
		add<ShellController> (gc.gShell);
		gc.gConch = prop ("Conch", "Doodad");
		add<ConchController> (gc.gConch);
		gc.gStarfish = prop ("Starfish", "Doodad");
		add<StarfishController> (gc.gStarfish);
		gc.gTowel = prop ("Towel", "Doodad");
		add<TowelController> (gc.gTowel);
		gc.gLifePreserver = prop ("LifePreserver", "Doodad");
		gc.gCheckCoin = check ("Coin", 0.75f);
		add<CheckCoinController> (gc.gCheckCoin);
		gc.gCheckRaceFlag1 = check ("RaceFlag1", 1.5f);
		add<CheckRaceFlag1Controller> (gc.gCheckRaceFlag1);
		gc.gCheckRaceFlag2 = prop ("RaceFlag2", "Check");
		add<CheckRaceFlag2Controller> (gc.gCheckRaceFlag2);
		gc.gCheckBeachBall = check ("BeachBall", 0.75f);
		add<Bounce> (gc.gCheckBeachBall);
		gc.gCheckVolleyBall = check ("VolleyBall", 0.75f);
		add<Bounce> (gc.gCheckVolleyBall);
		gc.gParticlesPow = prop ("ParticlesPow", "Untagged");
		add<RandomRotate> (gc.gParticlesPow);
		gc.gParticlesPoof = prop ("ParticlesPoof", "Untagged");
		add<RandomRotate> (gc.gParticlesPoof);
		gc.gScorePlus = popup ("ScorePlus");
		add<ScorePlusController> (gc.gScorePlus);
		gc.gCoinPlus = popup ("CoinPlus");
		add<CoinPlusController> (gc.gCoinPlus);
		gc.gMultiplierPlus = popup ("MultiplierPlus");
		add<MultiplierPlusController> (gc.gMultiplierPlus);
		gc.gSeagull = asset ("Seagull");
		add<SeagullController> (gc.gSeagull);
		gc.gWaterBase = asset ("WaterBase");
		add<WaterBaseController> (gc.gWaterBase).gParticlesWaterFroth = asset ("WaterFroth", "Froth");
		gc.gTerrainBeach = asset ("TerrainBeach");

		//UI
		canvas = make ("Canvas", "Untagged", null, true).transform;
		// Integer halves of the screen give 540 by 960 for the 1080 by 1920 screen the stubs
		// report.
		canvas.position = new Vector3 (Screen.width / 2, Screen.height / 2, 0f);
		ui<Image, UIBackgroundController> ("Background");
		ui<Image, UIBackgroundDimmerController> ("BackgroundDimmer");
		ui<Image, UILogoController> ("Logo");
		gc.gScoreText = ui<Text, UIScoreTextController> ("ScoreText").GetComponent<Text> ();
		gc.gCoinText = ui<Text, UICoinTextController> ("CoinText").GetComponent<Text> ();
		gc.gMultiplierText = ui<Text, UIMultiplierTextController> ("MultiplierText").GetComponent<Text> ();
		ui<Image, UIScoreIconController> ("ScoreIcon");
		ui<Image, UIScoreShadow> ("ScoreShadow");
		ui<Image, UICoinIconController> ("CoinIcon");
		ui<Image, UICoinShadow> ("CoinShadow");
		ui<Text, UIHighScoreController> ("HighScore");
		ui<Image, UITutorialHandController> ("TutorialHand");
		ui<Image, UIBuyItemImageController> ("BuyItemImage");
		GameObject countdown = ui<Image, UICountdownController> ("Countdown");
		// Child names are the ones the UI scripts look up, and Transform.Find matches names
		// exactly, so a renamed child is not found.
		child<Text> (countdown, "Clock");
		ui<Image, UICreditsController> ("Credits");
		GameObject startButton = button<UIStartButtonController> ("StartButton", gc.menu_state_2);
		child<Text> (startButton, "Text");
		child<Image> (startButton, "Hand");
		child<Text> (button<UITreatButtonController> ("TreatButton", gc.start_with_treat), "Text");
		child<Text> (button<UIBallButtonController> ("BallButton", gc.start_with_ball), "Text");
		child<Text> (button<UIClockButtonController> ("ClockButton", gc.start_with_clock), "Text");
		button<UIStoreButtonController> ("StoreButton", gc.menu_state_4);
		button<UIGoldStoreButtonController> ("GoldStoreButton", gc.menu_state_5);
		button<UIItemStoreButtonController> ("ItemStoreButton", gc.menu_state_6);
		button<UI40GoldButtonController> ("40GoldButton", gc.buy_120_coins);
		button<UI80GoldButtonController> ("80GoldButton", gc.buy_280_coins);
		button<UI180GoldButtonController> ("180GoldButton", gc.buy_620_coins);
		button<UI840GoldButtonController> ("840GoldButton", gc.buy_1980_coins);
		button<UISettingsButtonController> ("SettingsButton", gc.menu_state_7);
		child<Text> (button<UIChestButtonController> ("ChestButton", gc.menu_state_8), "SmallChestText");
		button<UIRestartButtonController> ("RestartButton", gc.menu_state_1);
		button<UIPauseButtonController> ("PauseButton", gc.pause_toggle);
		button<UIToggleLightsButtonController> ("ToggleLightsButton", gc.toggle_lights);
		button<UIToggleResButtonController> ("ToggleResButton", gc.toggle_resolution);
		button<UIAddCorgiButtonController> ("AddCorgiButton", null);
		button<UILeaderboardButtonController> ("LeaderboardButton", null);
		button<UIWebButtonController> ("WebButton", null);
		button<UIRestorePurchasesButtonController> ("RestorePurchasesButton", null);
		button<UICancelButtonController> ("CancelButton", null);
		button<UIWipeSaveButtonController> ("WipeSaveButton", null);
		UIPointsButtonController points = reward<UIPointsButtonController> ("PointsButton");
		// The listener goes on the PointsAdButton child's Button, not on the reward object, which
		// has no Button. reward returns the script so that its on_click can be wired here.
		points.transform.Find ("PointsAdButton").GetComponent<Button> ().onClick.AddListener (points.on_click);
		UIFreeButtonController free = reward<UIFreeButtonController> ("FreeButton");
		free.transform.Find ("PointsAdButton").GetComponent<Button> ().onClick.AddListener (free.on_click);
		UIAdButtonController ad = reward<UIAdButtonController> ("AdButton");
		ad.transform.Find ("PointsAdButton").GetComponent<Button> ().onClick.AddListener (ad.on_click);
		GameObject bigChest = button<UIBigChestButtonController> ("BigChest", null);
		GameObject chestItem = ui<Text, UIChestItemController> ("ChestItem");
		child<Image> (chestItem, "ItemIcon");
		chestItem.GetComponent<UIChestItemController> ().gBigChest = bigChest;
		ui<Text, UIChestTextController> ("ChestText").GetComponent<UIChestTextController> ().gBigChest = bigChest;
		GameObject confirmButton = button<UIConfirmButtonController> ("ConfirmButton", null);
		gc.gConfirmButton = confirmButton.GetComponent<Button> ();
		GameObject boughtItem = ui<Text, UIBoughtItemController> ("BoughtItem");
		child<Image> (boughtItem, "ItemIcon");
		boughtItem.GetComponent<UIBoughtItemController> ().gConfirmButton = confirmButton;
		GameObject shell = ui<Image, UIItemButtonShellController> ("ItemButtonShell");
		row (shell, "CoinText");
		gc.gItemButtonShell = shell.GetComponent<Image> ();

		//item shop list and its row prefabs
		GameObject scrollView = ui<Image, ScrollRectController> ("ScrollView");
		gc.gScrollRect = add<ScrollRect> (scrollView);
		GameObject scrollMask = child<Image> (scrollView, "ScrollMask");
		add<Mask> (scrollMask);
		add<ScrollMaskController> (scrollMask);
		gc.gScrollMenuLayer = child<RectTransform> (scrollMask, "ScrollMenuLayer");
		gc.gScrollRect.content = gc.gScrollMenuLayer.GetComponent<RectTransform> ();
		GameObject buyRow = asset ("BuyItemButton", "Untagged", true);
		add<Image> (buyRow);
		add<Button> (buyRow);
		add<FixScrollRect> (buyRow);
		add<UIBuyItemButtonController> (buyRow);
		row (buyRow, "CoinText");
		child<Image> (buyRow, "CoinIcon");
		GameObject toggleRow = asset ("ToggleItemButton", "Untagged", true);
		add<Image> (toggleRow);
		add<Button> (toggleRow);
		add<FixScrollRect> (toggleRow);
		add<UIToggleItemButtonController> (toggleRow);
		row (toggleRow, "ToggleText");
		buyRow.GetComponent<UIBuyItemButtonController> ().gToggleItemButton = toggleRow;
		toggleRow.GetComponent<UIToggleItemButtonController> ().gBuyItemButton = buyRow;
		gc.gBuyItemButton = buyRow;
		//prefabs are assets, out of the scene with their children
		prefabs.ForEach (prefab => Engine.Asset (prefab));
		return gc;
	}

	static GameObject make(string name, string tag = "Untagged", Transform parent = null, bool rect = false){
		GameObject go = new GameObject (name) { tag = tag };
		if (rect) {
			// Adding a RectTransform replaces the object's Transform, so it must come before
			// SetParent. The new transform starts with no parent, and a parent set earlier would
			// be lost.
			go.AddComponent<RectTransform> ();
		}
		go.transform.SetParent (parent);
		// SetParent keeps the world position, which for a fresh object is the origin. Zeroing the
		// local position afterwards puts the object at its parent's position instead.
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	static GameObject asset(string name, string tag = "Untagged", bool rect = false){
		GameObject go = make (name, tag, null, rect);
		prefabs.Add (go);
		return go;
	}

	// Adds a component and gives every art, sound or texture field it leaves empty a blank placeholder.
	static T add<T>(GameObject go) where T : Component, new(){
		T component = go.AddComponent<T> ();
		foreach (FieldInfo f in typeof(T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue (component) != null) {
				continue;
			}
			if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip)) {
				UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance (f.FieldType);
				blank.name = f.Name;
				f.SetValue (component, blank);
			} else if (f.FieldType == typeof(Texture[])) {
				// A null Texture[] gets 10 blanks named after the field, field0 to field9. Null
				// arrays of other types stay null.
				f.SetValue (component, blanks<Texture> (f.Name, 10));
			}
		}
		return component;
	}

	static T[] blanks<T>(string name, int count) where T : UnityEngine.Object, new(){
		T[] array = new T[count];
		for (int i = 0; i < count; i++) {
			// Names count from 0, so blanks("X", 3) gives X0, X1 and X2. A count of 0 gives an
			// empty array.
			array[i] = new T { name = name + i };
		}
		return array;
	}

	static GameObject corgi(string name){
		GameObject go = asset (name, "Corgi");
		add<SkinnedMeshRenderer> (make ("Final_Corgi", "Untagged", go.transform));
		// Part names are padded to three digits and start at 1: Collar001 to Collar007, Hat001 to
		// Hat011 and Outfit001 to Outfit007. That makes 25 renderers in all, each made disabled.
		foreach ((string part, int count) in new [] { ("Collar", 7), ("Hat", 11), ("Outfit", 7) }) {
			for (int i = 1; i <= count; i++) {
				add<SkinnedMeshRenderer> (make (part + i.ToString ("000"), "Untagged", go.transform)).enabled = false;
			}
		}
		return go;
	}

	// Props spawn along the path and are removed once the camera has passed them.
	static GameObject prop(string name, string tag){
		GameObject go = asset (name, tag);
		add<MeshRenderer> (go);
		add<LowerScreenLimit> (go);
		return go;
	}

	static GameObject obstacle(string name, float radius){
		// Obstacle colliders are solid. In Physics.Step a corgi touching one is put back where it
		// was before the step, its velocity is zeroed, and both sides get OnCollisionEnter.
		GameObject go = prop (name, "Obstacle");
		add<SphereCollider> (go).radius = radius;
		add<Shrink> (go);
		return go;
	}

	static GameObject check(string name, float radius){
		GameObject go = prop (name, "Check");
		go.transform.position = new Vector3 (0f, 0.5f, 0f);
		SphereCollider sphere = add<SphereCollider> (go);
		sphere.radius = radius;
		// A trigger sphere still registers the touch, but it sends OnTriggerEnter to both sides
		// and leaves the corgi moving.
		sphere.isTrigger = true;
		return go;
	}

	// Pop-ups rise until they come near the camera's height.
	static GameObject popup(string name){
		GameObject go = asset (name);
		add<MeshRenderer> (go);
		add<AboveCameraLimit> (go);
		return go;
	}

	static GameObject ui<TGraphic, TScript>(string name) where TGraphic : Graphic, new() where TScript : Component, new(){
		GameObject go = make (name, "Untagged", canvas, true);
		add<TGraphic> (go);
		add<TScript> (go);
		return go;
	}

	static GameObject child<T>(GameObject parent, string name) where T : Component, new(){
		GameObject go = make (name, "Untagged", parent.transform, true);
		// make already gave the object a RectTransform. Adding another would replace it with a
		// parentless one and cut the object loose from its parent.
		if (typeof(T) != typeof(RectTransform)) {
			add<T> (go);
		}
		return go;
	}

	// A shop row's name, second text and item icon.
	static void row(GameObject go, string secondText){
		child<Text> (go, "ButtonText");
		child<Text> (go, secondText);
		child<Image> (go, "ItemIcon");
	}

	static GameObject button<TScript>(string name, UnityEngine.Events.UnityAction handler) where TScript : Component, new(){
		GameObject go = ui<Image, TScript> (name);
		Button b = add<Button> (go);
		if (handler != null) {
			b.onClick.AddListener (handler);
		}
		return go;
	}

	// The button is the PointsAdButton image, which the script moves away while it can't be used.
	static TScript reward<TScript>(string name) where TScript : Component, new(){
		GameObject go = ui<Image, TScript> (name);
		child<Text> (go, "Text");
		child<Image> (go, "CoinIcon");
		add<Button> (child<Image> (go, "PointsAdButton"));
		child<Text> (go, "CoinPlusText");
		child<Image> (go, "Hand");
		return go.GetComponent<TScript> ();
	}
}
