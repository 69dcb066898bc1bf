/*
 * Runs one endless-runner scene: a pack of corgi objects advances along the z axis, the cameras
 * follow the furthest one, and a table of timed waves spawns obstacles and pickups a fixed
 * distance ahead. The integer menuState drives the flow: 0 is a short intro, 1 the title menu, 2
 * play, 3 game over, and higher values are shop and settings screens that only change the number.
 * Start fills the clothing catalogue before Load, because Load writes saved flags into those
 * entries by index. Save and Load keep coins, consumables, tutorial flags, timestamps and per-item
 * unlock flags in one binary file, and SaveDataBinder limits which types that file may contain.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

//only lets the save file types through when loading
sealed class SaveDataBinder : SerializationBinder{
	/// <summary>
	/// The formatter calls this for each type name it meets in the stream; the assembly name is
	/// ignored, so a match depends only on the full type name.
	/// </summary>
	public override Type BindToType(string assemblyName, string typeName){
		if(typeName == typeof(SaveData).FullName){
			return typeof(SaveData);
		}
		if(typeName == typeof(DateTime).FullName){
			return typeof(DateTime);
		}
		// Save writes the unlock flags as a two-dimensional bool array, so that array type must be
		// accepted alongside SaveData and DateTime.
		if(typeName == typeof(bool[,]).FullName){
			return typeof(bool[,]);
		}
		// Any other type name stops deserialization with this exception. Adding a field of a new
		// type to SaveData therefore also needs a matching case here, or every Load will refuse
		// the file.
		throw new SerializationException("Unexpected type in save file: " + typeName);
	}
}

/// <summary>
/// Besides running the scene, the controller holds every counter the UI and the save file read.
/// Other behaviours change its public fields, for example coinTotal and attackObstacleKill, and
/// then call its public methods to refresh the UI or change menu state.
/// </summary>
public class GameController : MonoBehaviour{
	/// <summary>
	/// Created and initialised in Start; each coin-pack buy method only forwards to it.
	/// </summary>
	Purchaser purchaseHandler;
	public Texture[] clothingTextures;
	public Sprite[] clothingIcons;
	/// <summary>
	/// Replaced by init_unlock_data with a 133-entry array, so any values set in the editor are
	/// overwritten. An item's array index is its ID everywhere: shop buttons, confirm prompt, loot
	/// rolls and the save file's unlock rows.
	/// </summary>
	public ClothingUnlock[] clothingUnlocks;
	/// <summary>
	/// -1 means nothing new. 0 and above is the clothing index the lead corgi wears in
	/// init_lead_corgi. -2, -3 and -4 mark a treat, ball or clock from give_loot.
	/// </summary>
	public int lastUnlock;
	/// <summary>
	/// Set to 20 in init_unlock_data. Both random pickers return it when no entry matches, whatever
	/// item type was asked for.
	/// </summary>
	private int defaultUnlock;
	//sounds
	public AudioSource audioSourceComponent;
	public AudioClip introBarks;
	public AudioClip bowlingSmall;
	public AudioClip bowlingBig;
	public AudioClip coinShower;
	public AudioClip coinRegister;
	public AudioClip stampede;
	public AudioClip bark1;
	public AudioClip bark2;
	public AudioClip bark3;
	public AudioClip bark4;
	public AudioClip seagulls1;
	public AudioClip seagulls2;
	public AudioClip unlock;
	/// <summary>
	/// Read and reset here, but nothing in this class increases it. From 1 to 5 it queues the small
	/// bowling sound and from 6 the big one. It is cleared half a second after the first kill.
	/// </summary>
	public int attackObstacleKill;
	/// <summary>
	/// Seconds since attackObstacleKill became non-zero; once past 0.5 it clears the kill count and
	/// both sound triggers.
	/// </summary>
	private float bowlingTriggerReset;
	/// <summary>
	/// Each bowling trigger goes 0 (idle), 1 (queued), then 2 (played), so each sound plays at most
	/// once per half-second window.
	/// </summary>
	private int bowlingSmallTrigger;
	private int bowlingBigTrigger;
	/// <summary>
	/// Cycles from 0 up past 5 seconds and back to 0; the stampede sound plays only on steps where
	/// it is exactly 0.
	/// </summary>
	private float stampedeTrigger;
	/// <summary>
	/// 0 means the intro barks are still due; set to 1 once they play and back to 0 by
	/// menu_state_1.
	/// </summary>
	private float introDogsTrigger;
	/// <summary>
	/// Same cycle as stampedeTrigger but about 10 seconds long, and it only runs during play.
	/// </summary>
	private float gullsTrigger;
	//UI
	public Light gLight;
	public Text gScoreText;
	public Text gCoinText;
	public Text gMultiplierText;
	public Button gConfirmButton;
	public Image gItemButtonShell;
	/// <summary>
	/// Zeroed by each menu_state_1; FixedUpdate copies it into highScoreTotal whenever it is
	/// higher.
	/// </summary>
	public int scoreTotal;
	public int highScoreTotal;
	public int multiplierTotal;
	public int coinTotal;
	public int treatTotal;
	public int ballTotal;
	public int clockTotal;
	/// <summary>
	/// These three flags are set by the start_with_* methods and cleared on menu_state_1 and
	/// menu_state_3; other behaviours read them.
	/// </summary>
	public bool treatActive;
	public bool ballActive;
	public bool clockActive;
	/// <summary>
	/// Reset to 0 whenever a clock is used to start a run.
	/// </summary>
	public int clockLimitCount;
	//shop purchase/restore tallys
	public int coinBuyTallyA;
	public int coinBuyTallyB;
	public int coinBuyTallyC;
	public int coinBuyTallyD;
	//saving these ones too
	public bool handTutorialDone;
	public bool levelTutorialDone;
	public bool chestTutorialDone;
	public bool shadowsOn;
	public bool resolutionOn;
	//ad reward tools
	public DateTime lastAd;
	public DateTime lastGift;
	public DateTime lastScore;
	public DateTime lastInGame;
	public DateTime currentSystemTime;
	/// <summary>
	/// Starts at 1 and is saved and loaded; adIncrimentLimit is set to 3 but is not written to the
	/// save file.
	/// </summary>
	public int adIncriment;
	public int adIncrimentLimit;
	//coin rate limit
	public int coinsGathered;
	public int coinsGatheredLimit;
	public int coinsScored;
	public int coinsScoredLimit;
	//UI item objects
	public ScrollRect gScrollRect;
	public GameObject gScrollMenuLayer;
	public GameObject gBuyItemButton;
	//game objects
	public GameObject gScorePlus;
	public GameObject gCoinPlus;
	public GameObject gMultiplierPlus;
	public GameObject gLRCorgi;
	public GameObject gHRCorgi;
	public GameObject gObstacleCrate;
	public GameObject gObstacleTent;
	public GameObject gObstacleUmbrella;
	public GameObject gObstaclePost1;
	public GameObject gObstaclePost2;
	public GameObject gObstaclePalmTree;
	public GameObject gObstacleVolleyBallNet;
	public GameObject gObstacleBoat;
	public GameObject gObstacleLifeGuardChair;
	public GameObject gAttackObstacleDolphin;
	public GameObject gParticlesPow;
	public GameObject gParticlesPoof;
	public GameObject gShell;
	public GameObject gConch;
	public GameObject gStarfish;
	public GameObject gTowel;
	public GameObject gLifePreserver;
	public GameObject gCheckCoin;
	public GameObject gCheckRaceFlag1;
	public GameObject gCheckRaceFlag2;
	public GameObject gCheckBeachBall;
	public GameObject gCheckVolleyBall;
	public GameObject gSeagull;
	public GameObject gWaterBase;
	public GameObject gTerrainBeach;
	/// <summary>
	/// These five objects are found by tag in Start, so the scene must contain objects with those
	/// tags or Start fails with a null reference.
	/// </summary>
	private GameObject gTargetSphere;
	private GameObject gDistanceSphere;
	private GameObject gRaycastFloor;
	private GameObject gCamera;
	private GameObject gFreeCamera;
	/// <summary>
	/// Only freeCam renders. The main camera is used as an invisible leader that other objects are
	/// placed relative to.
	/// </summary>
	private Camera mainCam;
	private Camera freeCam;
	/// <summary>
	/// Taken in Start and restored by menu_state_1, so the menu view always faces the same way
	/// after the play camera has turned to follow the pack.
	/// </summary>
	private Quaternion freeCamDefaultRotation;
	/// <summary>
	/// Added to the target sphere's z on every fixed step, whatever the pack's speed.
	/// </summary>
	private float gSpeed;
	/// <summary>
	/// Recomputed on every fixed step as the distance the camera moves that step; it is never below
	/// 0.1.
	/// </summary>
	public float highSpeed;
	/// <summary>
	/// Accumulates highSpeed until it reaches 1 unit; each time it does, the wave clock ticks once.
	/// </summary>
	private float gTravelDist;
	/// <summary>
	/// Fixed at 40 slots and filled by init_corgis; gCorgiCount must not exceed its length.
	/// </summary>
	private GameObject[] gCorgis;
	private int gCorgiCount;
	/// <summary>
	/// The single lead corgi from init_lead_corgi; menu_state_2 tells it to leave the stage.
	/// </summary>
	private GameObject gTitleCorgiA;
	//wave timers
	private int tutorialWaveCount;
	/// <summary>
	/// One of "easy", "medium", "hard", "impossible" or "random"; FixedUpdate compares it with
	/// exact string matches.
	/// </summary>
	private string currentDifficulty;
	private string currentLevel;
	/// <summary>
	/// First index into waveData for the wave now spawning.
	/// </summary>
	private int currentWave;
	private float waveResetTimer;
	private int lastDeadCorgiCount;
	/// <summary>
	/// Ticks since the current wave began; when it reaches the wave's largest reset value, a new
	/// wave is chosen.
	/// </summary>
	private int globalWaveTimer;
	/// <summary>
	/// Waves chosen since the last difficulty change; it moves easy to medium to hard and back to
	/// easy.
	/// </summary>
	private int globalDifficultyCount;
	/// <summary>
	/// waveData is sized from these two limits, so set_wave_data calls must stay within waves 0 to
	/// 24 and slots 0 to 49.
	/// </summary>
	private int waveLimit;
	private int timerLimit;
	/// <summary>
	/// One tick counter for each slot of the current wave, all advanced together.
	/// </summary>
	private int[] waveTimer;
	//wave data, Wave #, time of wave created,  number of seconds to reset wave
	private int[,,] waveData;
	//menu state control
	public int menuState;
	public bool freezeCamera;
	/// <summary>
	/// Counts fixed steps in state 0; at 60 it moves to the title menu.
	/// </summary>
	public int transitionCount;
	//FPS check
	public float updateInterval;
	/// <summary>
	/// accum sums per-frame frame rates and frames counts them, so accum / frames is the average
	/// frame rate over each updateInterval.
	/// </summary>
	private float accum;
	private int frames;
	private float timeleft;

	// Use this for initialization
	void Start (){
		//initialize purchasing
		purchaseHandler = new Purchaser ();
		// Purchasing is set up first. init_unlock_data must then run before Load and init_corgis,
		// because both index clothingUnlocks; it also needs at least 133 textures and icons
		// assigned.
		purchaseHandler.InitializePurchasing ();
		//init unlocks
		init_unlock_data ();
		//title and game start
		Application.targetFrameRate = 60;
		//FPS detect initailize
		updateInterval = 0.5f;
		// The frame-rate check averages over half-second windows.
		accum = 0.0f;
		frames = 0;
		timeleft = updateInterval;
		//sound resource initialize
		audioSourceComponent = GetComponent<AudioSource>();
		attackObstacleKill = 0;
		bowlingTriggerReset = 0f;
		bowlingBigTrigger = 0;
		bowlingSmallTrigger = 0;
		stampedeTrigger = 0f;
		introDogsTrigger = 0f;
		gullsTrigger = 0f;
		//game start values
		//UI setup
		gScoreText.text = "0";
		// The score and coin texts start at "0"; Load later sets the targets the text controllers
		// count toward.
		gCoinText.text = "0";
		scoreTotal = 0;
		highScoreTotal = 0;
		multiplierTotal = 0;
		coinTotal = 0;
		treatTotal = 0;
		ballTotal = 0;
		clockTotal = 0;
		treatActive = false;
		ballActive = false;
		clockActive = false;
		clockLimitCount = 0;
		//game play and save data
		coinBuyTallyA = 0;
		// These defaults stay in force when no save file exists or Load rejects it, because Load
		// runs after them and overwrites only the saved fields.
		coinBuyTallyB = 0;
		coinBuyTallyC = 0;
		coinBuyTallyD = 0;
		handTutorialDone = false;
		levelTutorialDone = false;
		chestTutorialDone = false;
		shadowsOn = true;
		resolutionOn = true;
		// MinValue times make the first FixedUpdate treat the 30-minute coin windows as already
		// expired.
		lastAd = System.DateTime.MinValue;
		lastGift = System.DateTime.MinValue;
		lastScore = System.DateTime.MinValue;
		lastInGame = System.DateTime.MinValue;
		currentSystemTime = System.DateTime.MinValue;
		adIncriment = 1;
		// Ad fields are only initialised and saved here; nothing in this class compares them with
		// the current time.
		adIncrimentLimit = 3;
		coinsGathered = 0;
		// 30 coin pickups spawn per window before coin slots are skipped; coinsScoredLimit (100)
		// is only set here.
		coinsGatheredLimit = 30;
		coinsScored = 0;
		coinsScoredLimit = 100;
		//menu state
		menuState = 0;
		// menuState 0 makes FixedUpdate count 60 steps and then call menu_state_1.
		transitionCount = 0;
		//wave timer state value init
		tutorialWaveCount = 0;
		// Runs start on the easy wave list once the tutorial is done; menu_state_1 resets it to
		// easy each time.
		currentDifficulty = "easy";
		currentLevel = "beach";
		currentWave = 0;
		waveResetTimer = 0f;
		lastDeadCorgiCount = 0;
		globalWaveTimer = 0;
		globalDifficultyCount = 0;
		// 25 waves with 50 timer slots each, giving 25 × 50 × 4 = 5000 table cells.
		waveLimit = 25;
		timerLimit = 50;
		waveTimer = new int[timerLimit];
		for(int i = 0; i < timerLimit; i++){
			waveTimer[i] = 0;
		}
		// The last dimension holds four fields per slot: object ID, spawn tick, slot reset tick
		// and x position.
		waveData = new int[waveLimit, timerLimit, 4];
		//setup objects
		init_wave_data ();
		// With the table zeroed, nothing spawns. Each tick raises a slot's timer to 1, which never
		// equals the zero spawn tick, and then the timer resets because 1 ≥ 0.
		gSpeed = 0.2f;
		gTravelDist = 0f;
		//game object tagging
		gTargetSphere = GameObject.FindWithTag ("TargetSphere");
		// FindWithTag returns only one object per tag, so each of these tags should be on a single
		// scene object.
		gDistanceSphere = GameObject.FindWithTag ("DistanceSphere");
		gRaycastFloor = GameObject.FindWithTag ("RaycastFloor");
		gCamera = GameObject.FindWithTag ("MainCamera");
		gFreeCamera = GameObject.FindWithTag ("FreeCamera");
		mainCam = gCamera.GetComponent<Camera> ();
		freeCam = gFreeCamera.GetComponent<Camera> ();
		// Saved before any movement so menu_state_1 can snap back to it.
		freeCamDefaultRotation = gFreeCamera.transform.rotation;
		// Only one camera renders at a time; here the free camera does.
		mainCam.enabled = false;
		freeCam.enabled = true;
		//move camera to desired spot
		gCamera.transform.position = new Vector3 (gTargetSphere.transform.position.x, gCamera.transform.position.y, gTargetSphere.transform.position.z);
		// The menu view sits 15.1 below and 12 ahead of the main camera. menu_state_1 uses the
		// same offsets, so the title view looks the same on each return.
		gFreeCamera.transform.position = new Vector3 (gCamera.transform.position.x, gCamera.transform.position.y - 15.1f, gCamera.transform.position.z + 12f);
		// The raycast floor is kept 20 units ahead of the camera; FixedUpdate repeats this every
		// step.
		gRaycastFloor.transform.position = new Vector3 (gCamera.transform.position.x, gRaycastFloor.transform.position.y, gCamera.transform.position.z + 20f);
		//place target sphere and distance sphere
		gTargetSphere.transform.position = new Vector3 (175f, 385f, 0f);
		//set distance sphere follow
		gDistanceSphere.transform.position = new Vector3 (gTargetSphere.transform.position.x, gDistanceSphere.transform.position.y, gTargetSphere.transform.position.z);
		//fill corgi array
		gCorgis =  new GameObject[40];
		// Must match or stay below the array length; FixedUpdate also uses it as the dead count
		// that ends a run.
		gCorgiCount = 40;
		// The pack and the lead corgi are created before Load, so on the first screen they are
		// dressed from the defaults: lastUnlock is -1 and only the pre-unlocked entry counts.
		init_corgis ();
		init_lead_corgi ();
		// Two terrain copies 548.6 apart plus the water are placed once. They are not among the
		// tags the loop shift moves, so they stay put while everything else is moved back.
		spawn_obj (gTerrainBeach, new Vector3(0f, 0f, 0f));
		spawn_obj (gTerrainBeach, new Vector3(0f, 0f, -548.6f));
		spawn_obj (gWaterBase, new Vector3 (-17.7f, 0f, 20f));
		//load game
		Load ();
		//update UI item shop count
		Debug.Log (Screen.width);
		Debug.Log (Screen.height);
		// The scroll content is 200 units tall per catalogue entry, counting entries not in use:
		// 133 entries give a height of 26600.
		RectTransform itemScroll = gScrollMenuLayer.GetComponent<RectTransform>();
		// The width is kept at 100; only the height grows with the catalogue.
		itemScroll.sizeDelta = new Vector2 (100f, clothingUnlocks.Length * 200f);
		// Integer arithmetic: 133 * 200 / 2 = 13300, so the content starts 13300 down, with its
		// first half below the view.
		itemScroll.transform.localPosition = new Vector3(0f, -(clothingUnlocks.Length * 200/2), 0f);
		//create buttons for all items in use
		int emptyAmount = 0;
		// Counts entries not in use so the list can be shifted up by their total height, because
		// they get no button.
		for(int i = 0; i < clothingUnlocks.Length; i++){
			if(clothingUnlocks[i].inUse == false){
				emptyAmount++;
			}
		}
		int unlockCount = 0;
		// Buttons are made only for entries in use; unlockCount counts skipped entries, so i -
		// unlockCount is the button's position among shown items.
		for(int i = 0; i < clothingUnlocks.Length; i++){
			if(clothingUnlocks[i].inUse == true){
				GameObject item = Instantiate(gBuyItemButton);
				item.transform.SetParent(gScrollMenuLayer.transform);
				RectTransform childTransform = item.GetComponent<RectTransform>();
				// y = -13300 + 200 × (in-use items before this one) + 100 + 200 × emptyAmount.
				// With L entries and E skipped, the last shown item has L - E - 1 items before it,
				// so y = -13300 + 200(L - E - 1) + 100 + 200E = 13200 for any E.
				childTransform.transform.localPosition = new Vector3(-110f, -(clothingUnlocks.Length * 200/2) + ((i- unlockCount) * 200) + 100f + (emptyAmount * 200), 0f);
				childTransform.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
				Text itemText = item.transform.Find("ButtonText").GetComponent<Text>(); 
				itemText.text = clothingUnlocks[i].unlockName;
				Text itemCoinCost = item.transform.Find("CoinText").GetComponent<Text>();  
				itemCoinCost.text = clothingUnlocks[i].coinPrice + "";
				Image itemImage = item.transform.Find("ItemIcon").GetComponent<Image>();
				itemImage.sprite = clothingUnlocks[i].clothingIcon;
				// Each button is given the shared scroll rect, assigned through
				// FixScrollRect.MainScroll.
				FixScrollRect fsr = item.GetComponent<FixScrollRect>();
				fsr.MainScroll = gScrollRect;
				UIBuyItemButtonController ibi = item.GetComponent<UIBuyItemButtonController>();
				// The button carries the array index, not its list position, so it stays valid for
				// set_confirm_prompt and buy_item even when entries before it are skipped.
				ibi.itemID = i;
			}else{
				unlockCount++;
			}
		}
	}

	// Update is called once per frame
	void Update (){
		//FPS change control
		if(gLight.shadows != LightShadows.None){
			// The check only runs while shadows are on, so once they turn off the frame rate is no
			// longer measured.
			timeleft -= Time.deltaTime;
			// Time.timeScale / Time.deltaTime is this frame's rate; when paused, timeScale is 0
			// and the frame adds 0 to the sum.
			accum += Time.timeScale/Time.deltaTime;
			++frames;
			// Every 0.5 seconds the average is compared and then the window restarts.
			if( timeleft <= 0.0 ){
				// For example, 30 frames summing to 540 average 18 fps, which turns shadows off.
				float fps = accum / frames;
				// Only outside the intro and title menu (menuState above 1); the change is not
				// saved here but goes into the file with the next Save.
				if(fps < 20f && menuState > 1 && shadowsOn == true){
					shadowsOn = false;
				}
				timeleft = updateInterval;
				accum = 0.0f;
				frames = 0;
			}
		}
		//lighting
		if(shadowsOn == false){
			// The light is set only when it differs from shadowsOn, so toggle_lights and the
			// frame-rate check both take effect on the next frame.
			if(gLight.shadows != LightShadows.None){
				gLight.shadows = LightShadows.None;
			}
		}else{
			if(gLight.shadows != LightShadows.Hard){
				gLight.shadows = LightShadows.Hard;
			}
		}
	}

	/// <summary>
	/// Runs per physics step. It handles timers, sounds, camera following, the loop shift, pack
	/// speed, steering and wave spawning, in that order. Wave spawning follows distance, not time.
	/// </summary>
	void FixedUpdate(){
		//set system time
		currentSystemTime = DateTime.Now;
		//reset coin limit
		TimeSpan scoreCount = currentSystemTime - lastScore;
		// Each window restarts from the moment of its reset, not from a fixed schedule; 30 minutes
		// after lastInGame the gathered-coin count clears.
		TimeSpan inGameCount = currentSystemTime - lastInGame;
		// The coinsScored window uses the same 30-minute length.
		if(scoreCount.TotalMinutes >= 30){
			coinsScored = 0;
			lastScore = currentSystemTime;
		}
		if(inGameCount.TotalMinutes >= 30){
			coinsGathered = 0;
			lastInGame = currentSystemTime;
		}
		//high score update
		if(scoreTotal > highScoreTotal){
			// Runs every step, so the high score is current whenever Save is called.
			highScoreTotal = scoreTotal;
		}
		//corgi counter
		int deadCorgiCount = 0;
		// Every non-null pack slot must have a CorgiController, because GetComponent's result is
		// used without a check.
		foreach(GameObject corgi in gCorgis){
			if(corgi != null){
				CorgiController cc = corgi.GetComponent<CorgiController> ();
				if(cc.isDead){
					deadCorgiCount++;
				}
			}
		}
		//assign corgi counter
		foreach(GameObject corgi in gCorgis){
			// Each corgi gets the dead total and the pack size on every step.
			if(corgi != null){
				CorgiController cc = corgi.GetComponent<CorgiController> ();
				cc.deadCorgiTotal = deadCorgiCount;
				cc.displayCorgis = gCorgiCount;
			}
		}
		//switch to death menu if all corgis dead
		if(deadCorgiCount >= gCorgiCount && menuState == 2){
			// The run ends once as many corgis are dead as gCorgiCount; the state check keeps this
			// from repeating after menu_state_3.
			menu_state_3 ();
		}
		//menu state control
		if(menuState == 0){//intro to menu state
			// At Unity's default fixed step of 0.02 s, 60 steps is about 1.2 seconds of intro.
			if(transitionCount < 60){
				transitionCount++;
			}else{
				transitionCount = 0;
				menu_state_1 ();
			}
		}
		//look for hit bowling bite
		if(attackObstacleKill > 0 && attackObstacleKill < 6){
			// Example: 3 kills within the window play the small sound once; if the count reaches 6
			// in the same window, the big sound also plays once.
			if(bowlingSmallTrigger == 0){
				bowlingSmallTrigger = 1;
			}
		}else if(attackObstacleKill >= 6 && bowlingBigTrigger == 0){
			bowlingBigTrigger = 1;
		}
		//sound playback for bowling bite
		if(bowlingSmallTrigger == 1){
			// The queued state is used only once: the trigger moves to 2 and the sound plays on
			// the same step.
			bowlingSmallTrigger = 2;
			audioSourceComponent.PlayOneShot(bowlingSmall, 1f);
		}
		if(bowlingBigTrigger == 1){
			bowlingBigTrigger = 2;
			audioSourceComponent.PlayOneShot(bowlingBig, 1f);
		}
		//consecutive tick reset
		if(attackObstacleKill > 0){
			// In FixedUpdate, Time.deltaTime is the fixed step, so this counts real physics time
			// since the first kill.
			bowlingTriggerReset += Time.deltaTime;
			// After half a second, kills and triggers clear so the next hits start a new window.
			if(bowlingTriggerReset > 0.5f){
				bowlingSmallTrigger = 0;
				bowlingBigTrigger = 0;
				attackObstacleKill = 0;
				bowlingTriggerReset = 0f;
			}
		}
		//stampede trigger
		if(stampedeTrigger == 0f){
			// When the timer is 0, with fewer than 20 dead in the title menu, both conditions hold
			// and the sound is started twice on the same step.
			if(deadCorgiCount < 20){
				audioSourceComponent.PlayOneShot(stampede, 1f);
			}
			if(menuState == 1){
				audioSourceComponent.PlayOneShot(stampede, 1f);
			}
		}
		// Counts up past 5 seconds, then drops to 0 so the stampede check above fires again on the
		// next step.
		if(stampedeTrigger < 5f){
			stampedeTrigger += Time.deltaTime;
		}else{
			stampedeTrigger = 0f;
		}
		//intro dogs trigger
		if(introDogsTrigger == 0f){
			// Set to 1 right away so the barks play only once until menu_state_1 sets it back to
			// 0.
			introDogsTrigger = 1f;
			audioSourceComponent.PlayOneShot(introBarks, 1f);
		}
		//random seagulls trigger
		if(menuState == 2){
			if(gullsTrigger == 0f){
				// Random.Range on ints excludes the upper bound, so this picks 0 or 1: one of the
				// two gull clips.
				int gullAudio = UnityEngine.Random.Range(0, 2);
				if(gullAudio == 0){
					audioSourceComponent.PlayOneShot(seagulls1, 1f);
				}else if(gullAudio == 1){
					audioSourceComponent.PlayOneShot(seagulls2, 1f);
				}
			}
			if(gullsTrigger < 10f){
				gullsTrigger += Time.deltaTime;
			}else{
				gullsTrigger = 0f;
			}
		}
		//set free camera to follow the main camera only in the main game
		if(menuState == 2){
			// Moves 5 × deltaTime of the remaining gap each step, about 10% at a 0.02 s step, so
			// the view trails smoothly behind the main camera.
			gFreeCamera.transform.position = Vector3.Lerp (gFreeCamera.transform.position, gCamera.transform.position, (5f * Time.deltaTime));
			gFreeCamera.transform.LookAt(gDistanceSphere.transform);
		}
		//path infinity check
		if(gCamera.transform.position.z > 517f){
			// When the main camera passes z 517, every object with these tags is moved 487.68
			// back, so the camera continues from about 29.32 and the scene loops endlessly.
			float rewindDist = 487.68f;
			// Searches every active object only on the step a shift happens; objects with other
			// tags, such as the terrain, are not moved.
			GameObject[] obs = GameObject.FindObjectsOfType<GameObject>();
			foreach(GameObject ob in obs){
				// Any new object that travels with the run needs one of these tags, or it stays
				// behind when everything else is shifted.
				if(ob.tag == "MainCamera" || ob.tag == "FreeCamera" || ob.tag == "Doodad" || ob.tag == "Obstacle" || ob.tag == "AttackObstacle" || ob.tag == "Froth" || ob.tag == "Corgi" || ob.tag == "Check"){
					ob.transform.position = new Vector3(ob.transform.position.x, ob.transform.position.y, ob.transform.position.z - rewindDist);
				}
			}
			Debug.Log("Loop");
		}
		//player controls
		{
			// 0.1 is the minimum step, so the camera always moves forward, even when every corgi
			// is behind it.
			highSpeed = 0.1f;
			//game leader speed control
			foreach (GameObject corgi in gCorgis){
				if(corgi != null){
					// The step is the furthest corgi's lead over a point 10 behind it. For
					// example, a corgi 10.5 ahead of the camera gives 0.5, which keeps the camera
					// about 10 behind the front of the pack.
					if(highSpeed < (corgi.transform.position.z - 10) - gCamera.transform.position.z){
						highSpeed = (corgi.transform.position.z - 10) - gCamera.transform.position.z;
					}
				}
			}
			// The main camera, free camera and target sphere move forward each step; the floor and
			// distance sphere are placed relative to the camera.
			gCamera.transform.position = new Vector3 (gCamera.transform.position.x, gCamera.transform.position.y, gCamera.transform.position.z + highSpeed);
			gFreeCamera.transform.position = new Vector3 (gFreeCamera.transform.position.x, gFreeCamera.transform.position.y, gFreeCamera.transform.position.z + highSpeed);
			// The floor is recentred on the camera after the move, 20 ahead, matching the offset
			// set in Start.
			gRaycastFloor.transform.position = new Vector3 (gCamera.transform.position.x, gRaycastFloor.transform.position.y, gCamera.transform.position.z + 20f);
			// This uses the fixed gSpeed, not highSpeed; the steering below then replaces the
			// whole position with screen-based values.
			gTargetSphere.transform.position = new Vector3 (gTargetSphere.transform.position.x, gTargetSphere.transform.position.y, gTargetSphere.transform.position.z + gSpeed);
			//for distance sphere
			gDistanceSphere.transform.position = new Vector3 (gCamera.transform.position.x, gDistanceSphere.transform.position.y, gCamera.transform.position.z + 10f);
			//mouse control
			float mousePosX = Input.mousePosition.x;
			// The horizontal mouse position is clamped to the screen from 0 to Screen.width;
			// outside play it is forced to the centre.
			if(mousePosX < 0f){
				mousePosX = 0f;
			}
			if(mousePosX > Screen.width){
				mousePosX = Screen.width;
			}
			if(menuState != 2){
				mousePosX = Screen.width/2;
			}
			// The steering target's y is always the screen height, and its z is the mouse z, so
			// only x follows the player.
			float mousePosY = Screen.height;
			float mousePosZ = Input.mousePosition.z;
			//for mouse drag
			Vector3 targetPos = new Vector3(mousePosX, mousePosY, mousePosZ);
			// These values are screen-pixel coordinates, not world units; the target sphere is
			// steered in that space.
			Vector3 newTargetPos = new Vector3(0f, 0f, 0f);
			// Eases a fifth of the way per step: 100 pixels away gives a 20-pixel move. Within 1
			// unit it snaps exactly onto the target.
			if(Vector3.Distance(gTargetSphere.transform.position, targetPos) > 1f){
				newTargetPos = (gTargetSphere.transform.position + ((targetPos - gTargetSphere.transform.position)/5));
			}else{
				newTargetPos = targetPos;
			}
			gTargetSphere.transform.position = newTargetPos;
			//obstacle wave time check
			gTravelDist += highSpeed;
			// The remainder is dropped rather than carried. At a highSpeed of 0.3 the sum goes
			// 0.3, 0.6, 0.9, 1.2, so a tick comes every 4 steps, or 1.2 units.
			if(gTravelDist >= 1f){
				// One tick is about one unit travelled; all wave and spawn timings below count
				// these ticks.
				gTravelDist = 0f;
				//obstacle spawning, 1unit = 1meter, start point in unity is -515m and end is 515m
				for(int i = 0; i < timerLimit; i++){
					// Timers rise before the check, so a spawn tick of 0 never fires. This keeps
					// zeroed slots, such as slot 0, which set_beach_waves never fills, from
					// spawning anything.
					waveTimer[i]++;
					//check if timer for obstacle is up
					if(waveData[currentWave, i, 1] == waveTimer[i]){
						// gShell is the fallback for IDs above 19 and for any level other than
						// "beach".
						GameObject ob = gShell;
						//trigger wave timer
						if (currentLevel == "beach") {
							// Object IDs 0 to 19 map in order to the prefabs here; set_beach_waves
							// uses the same numbers in its third argument.
							if (waveData [currentWave, i, 0] == 0) {
								ob = gObstacleCrate;
							}
							if (waveData [currentWave, i, 0] == 1) {
								ob = gObstacleTent;
							}
							if (waveData [currentWave, i, 0] == 2) {
								ob = gObstacleUmbrella;
							}
							if (waveData [currentWave, i, 0] == 3) {
								ob = gObstaclePost1;
							}
							if (waveData [currentWave, i, 0] == 4) {
								ob = gObstaclePost2;
							}
							if (waveData [currentWave, i, 0] == 5) {
								ob = gObstaclePalmTree;
							}
							if (waveData [currentWave, i, 0] == 6) {
								ob = gObstacleVolleyBallNet;
							}
							if (waveData [currentWave, i, 0] == 7) {
								ob = gObstacleBoat;
							}
							if (waveData [currentWave, i, 0] == 8) {
								ob = gObstacleLifeGuardChair;
							}
							if (waveData [currentWave, i, 0] == 9) {
								ob = gAttackObstacleDolphin;
							}
							if (waveData [currentWave, i, 0] == 10) {
								ob = gShell;
							}
							if (waveData [currentWave, i, 0] == 11) {
								ob = gConch;
							}
							if (waveData [currentWave, i, 0] == 12) {
								ob = gStarfish;
							}
							if (waveData [currentWave, i, 0] == 13) {
								ob = gTowel;
							}
							if (waveData [currentWave, i, 0] == 14) {
								ob = gLifePreserver;
							}
							if (waveData [currentWave, i, 0] == 15) {
								ob = gCheckCoin;
							}
							if (waveData [currentWave, i, 0] == 16) {
								ob = gCheckRaceFlag1;
							}
							if (waveData [currentWave, i, 0] == 17) {
								ob = gCheckRaceFlag2;
							}
							if (waveData [currentWave, i, 0] == 18) {
								ob = gCheckBeachBall;
							}
							if (waveData [currentWave, i, 0] == 19) {
								ob = gCheckVolleyBall;
							}
						}
						// x comes from the table, y from the prefab's own height, and z is 40
						// ahead of the camera, so objects appear off-screen ahead of the pack.
						Vector3 obPos = new Vector3(waveData[currentWave, i, 3], ob.transform.position.y, gCamera.transform.position.z + 40f);
						//stop coin spawning if too many spawned
						if(waveData[currentWave, i, 0] == 15){
							// Only coin slots (ID 15) are limited; coinsGathered is compared but
							// not increased here.
							if(coinsGathered < coinsGatheredLimit){
								spawn_obj(ob, obPos);
							}
						}else{
							spawn_obj(ob, obPos);
						}
					}
					//reset timer if timer has gone past limit
					if(waveTimer[i] >= waveData[currentWave, i, 2]){
						// The reset check runs after the spawn check, so a spawn tick equal to the
						// reset value still fires. Example: wave 9, slot 15 spawns at 30 with
						// reset 30.
						waveTimer[i] = 0;
					}
				}
				// A wave lasts as many ticks as the largest reset value among its slots. For
				// example, wave 0 uses 8 for every slot, so it lasts 8 ticks.
				globalWaveTimer++;
				int waveReset = 0;
				for(int i = 0; i < timerLimit; i++){
					if(waveData[currentWave, i, 2] > waveReset){
						waveReset = waveData[currentWave, i, 2];
					}
				}
				// With a zeroed table waveReset is 0, so this runs every tick; outside play it
				// only clears the timers.
				if(globalWaveTimer >= waveReset){
					// A new wave is chosen only during play; the title menu and game over keep the
					// current one.
					if(menuState == 2){
						//random wave loader
						//easy setup
						int easyWaveCount = 6;
						// Each list holds wave indices into waveData; its count must equal its
						// length because Random.Range(0, count) picks the index.
						int[] easyWaveIdentifier = {0, 1, 3, 5, 8, 14};
						//medium setup
						int mediumWaveCount = 5;
						int[] mediumWaveIdentifier = {2, 4, 5, 7, 15};
						//hard setup
						int hardWaveCount = 5;
						int[] hardWaveIdentifier = {9, 10, 11, 16, 17};
						//impossible setup
						int impossibleWaveCount = 9;
						int[] impossibleWaveIdentifier = {12, 13, 18, 19, 20, 21, 22, 23, 24};
						//tutorial setup
						int tutorialWaveLength = 11;
						// The tutorial plays wave 0 (set by menu_state_2), then 14, 2, 5, 1, 3, 6,
						// 15, 7, 8, 12. It then returns to wave 0 and marks the tutorial done.
						int[] tutorialWaveIdentifier = { 0, 14, 2, 5, 1, 3, 6, 15, 7, 8, 12};
						// Once levelTutorialDone is saved as true, later runs go straight to the
						// difficulty lists.
						if (levelTutorialDone == false) {
							if (tutorialWaveCount < tutorialWaveLength - 1) {
								tutorialWaveCount += 1;
								currentWave = tutorialWaveIdentifier [tutorialWaveCount];
							}else{
								tutorialWaveCount = 0;
								currentWave = tutorialWaveIdentifier [tutorialWaveCount];
								levelTutorialDone = true;
							}
						} else {
							// The count rises before the switch check. Starting from 0, easy gives
							// 5 waves, medium 4 and hard 3, then the cycle returns to easy.
							globalDifficultyCount++;
							//ramp sequence control
							if (deadCorgiCount >= 25) {
								// With 25 or more dead, difficulty stays impossible for the rest
								// of the run, because only menu_state_1 sets it back to easy.
								currentDifficulty = "impossible";
							}
							int nextWave = 0;
							if (currentDifficulty == "easy") {
								nextWave = easyWaveIdentifier[UnityEngine.Random.Range(0, easyWaveCount)];
								if(globalDifficultyCount > 4){
									globalDifficultyCount = 0;
									currentDifficulty = "medium";
								}
								// A repeat of the current wave is rerolled once only, so the same
								// wave can still follow itself.
								if(nextWave == currentWave){
									nextWave = easyWaveIdentifier[UnityEngine.Random.Range(0, easyWaveCount)];
								}
								currentWave = nextWave;
							}else if(currentDifficulty == "medium"){
								nextWave = mediumWaveIdentifier[UnityEngine.Random.Range(0, mediumWaveCount)];
								if(globalDifficultyCount > 3){
									globalDifficultyCount = 0;
									currentDifficulty = "hard";
								}
								if(nextWave == currentWave){
									nextWave = mediumWaveIdentifier[UnityEngine.Random.Range(0, mediumWaveCount)];
								}
								currentWave = nextWave;
							}else if(currentDifficulty == "hard"){
								nextWave = hardWaveIdentifier[UnityEngine.Random.Range(0, hardWaveCount)];
								if(globalDifficultyCount > 2){
									globalDifficultyCount = 0;
									currentDifficulty = "easy";
								}
								if(nextWave == currentWave){
									nextWave = hardWaveIdentifier[UnityEngine.Random.Range(0, hardWaveCount)];
								}
								currentWave = nextWave;
							}else if(currentDifficulty == "random"){
								// The random branch first picks one of the four lists with equal
								// odds, then a wave within that list.
								int diceRoll = UnityEngine.Random.Range(0, 4);
								if(diceRoll == 0){
									nextWave = easyWaveIdentifier[UnityEngine.Random.Range(0, easyWaveCount)];
								}else if(diceRoll == 1){
									nextWave = mediumWaveIdentifier[UnityEngine.Random.Range(0, mediumWaveCount)];
								}else if(diceRoll == 2){
									nextWave = hardWaveIdentifier[UnityEngine.Random.Range(0, hardWaveCount)];
								}else if(diceRoll == 3){
									nextWave = impossibleWaveIdentifier[UnityEngine.Random.Range(0, impossibleWaveCount)];
								}
								if(nextWave == currentWave){
									int diceRoll2 = UnityEngine.Random.Range(0, 4);
									if(diceRoll2 == 0){
										nextWave = easyWaveIdentifier[UnityEngine.Random.Range(0, easyWaveCount)];
									}else if(diceRoll2 == 1){
										nextWave = mediumWaveIdentifier[UnityEngine.Random.Range(0, mediumWaveCount)];
									}else if(diceRoll2 == 2){
										nextWave = hardWaveIdentifier[UnityEngine.Random.Range(0, hardWaveCount)];
									}else if(diceRoll2 == 3){
										nextWave = impossibleWaveIdentifier[UnityEngine.Random.Range(0, impossibleWaveCount)];
									}
								}
								currentWave = nextWave;
							}else if(currentDifficulty == "impossible"){
								// The impossible list has 9 waves, so back-to-back repeats here
								// are rarer than in the 5- and 6-wave lists.
								nextWave = impossibleWaveIdentifier[UnityEngine.Random.Range(0, impossibleWaveCount)];
								if(nextWave == currentWave){
									nextWave = impossibleWaveIdentifier[UnityEngine.Random.Range(0, impossibleWaveCount)];
								}
								currentWave = nextWave;
							}
						}
					}
					// All slot timers restart with the new wave, so spawn ticks count from its
					// first tick.
					globalWaveTimer = 0;
					for(int i = 0; i < timerLimit; i++){
						waveTimer[i] = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Losing focus pauses a running game. Regaining focus resumes only outside play (menuState
	/// other than 2), so a paused run waits for pause_toggle.
	/// </summary>
	void OnApplicationFocus(bool hasFocus){
		//game pause mode
		if(hasFocus == false){
			// The timeScale check keeps a second focus loss from unpausing through the toggle.
			if(Time.timeScale > 0){
				pause_toggle ();
			}
		}else{
			if(menuState != 2 && Time.timeScale <= 0){
				pause_toggle ();
			}
		}
	}

//functions
	//game pausing
	public void pause_toggle(){
		// Only an exact timeScale of 1 pauses; any other value, including 0, sets it back to 1 and
		// resumes audio.
		if(Time.timeScale == 1){
			Time.timeScale = 0f;
			audioSourceComponent.Pause();
		}else{
			Time.timeScale = 1f;
			audioSourceComponent.UnPause();
		}
	}
	//score total counter
	public void update_score_total(){
		// Only the target is set; the UI controller on the text object presumably moves the shown
		// number toward it.
		UIScoreTextController stc = gScoreText.GetComponent<UIScoreTextController> ();
		stc.targetScoreTotal = scoreTotal;
	}
	//coin total counter
	public void update_coin_total(){
		// The old target is read before it is replaced, so the difference gives the change since
		// the last refresh.
		UICoinTextController ctc = gCoinText.GetComponent<UICoinTextController> ();
		int lastCoinTotal = ctc.targetCoinTotal;
		ctc.targetCoinTotal = coinTotal;
		// No sound plays in state 0, so the coin refresh from Load during Start stays silent.
		if(menuState != 0){
			// A gain above 1 plays register and shower, a gain of exactly 1 plays a quieter
			// register, and any spend, such as 100 for a chest, plays the shower and the unlock
			// clip three times.
			if(coinTotal - lastCoinTotal > 1){
				audioSourceComponent.PlayOneShot(coinRegister, 1f);
				audioSourceComponent.PlayOneShot(coinShower, 1f);
			}else if(coinTotal - lastCoinTotal == 1){
				audioSourceComponent.PlayOneShot(coinRegister, 0.75f);
			}else if(coinTotal - lastCoinTotal < 0){
				audioSourceComponent.PlayOneShot(coinShower, 1f);
				audioSourceComponent.PlayOneShot(unlock, 1f);
				audioSourceComponent.PlayOneShot(unlock, 1f);
				audioSourceComponent.PlayOneShot(unlock, 1f);
			}
		}
	}
	//multiplier total counter
	public void update_multiplier_total(){
		// Sets only the multiplier target, like the score and coin refreshes.
		UIMultiplierTextController mtc = gMultiplierText.GetComponent<UIMultiplierTextController> ();
		mtc.targetMultiplierTotal = multiplierTotal;
	}
	//shop buy funcs
	public void buy_120_coins(){
		// Each pack method only starts a purchase; nothing in this class adds the coins.
		purchaseHandler.BuyConsumableCoinA ();
	}
	public void buy_280_coins(){
		purchaseHandler.BuyConsumableCoinB ();
	}
	public void buy_620_coins(){
		purchaseHandler.BuyConsumableCoinC ();
	}
	public void buy_1980_coins(){
		purchaseHandler.BuyConsumableCoinD ();
	}
	//start with item funcs
	public void start_with_treat(){
		// An item is used only if one is in stock; one is taken off before the run starts.
		if(treatTotal > 0){
			treatTotal--;
			treatActive = true;
			menu_state_2 ();
		}
	}
	public void start_with_ball(){
		if(ballTotal > 0){
			ballTotal--;
			ballActive = true;
			menu_state_2 ();
		}
	}
	public void start_with_clock(){
		if(clockTotal > 0){
			clockTotal--;
			clockActive = true;
			clockLimitCount = 0;
			menu_state_2 ();
		}
	}
	//main menu state
	public void menu_state_0(){
		// Returning to the main menu writes the save file.
		menuState = 0;
		Save ();
	}
	//in game state
	public void menu_state_1(){
		// Resets everything a run changes: scene objects, pack, score, multiplier, boosts, wave
		// progress and intro sounds. Coin totals and unlocks are kept.
		menuState = 1;
		// Destroy takes effect at the end of the frame, so the old objects still exist while the
		// new pack is created below.
		remove_obstacles ();
		remove_corgis ();
		init_corgis ();
		init_lead_corgi ();
		// The multiplier is cleared too, and both UI targets are refreshed.
		scoreTotal = 0;
		update_score_total ();
		multiplierTotal = 0;
		update_multiplier_total ();
		treatActive = false;
		ballActive = false;
		clockActive = false;
		//wave timer reset
		tutorialWaveCount = 0;
		// currentWave and globalWaveTimer are reset in menu_state_2, not here.
		currentDifficulty = "easy";
		//audio control
		stampedeTrigger = 0f;
		// These zeros make FixedUpdate play the stampede and intro barks again.
		introDogsTrigger = 0f;
		//move camera to menu
		Vector3 menuCameraPosition;
		// Same offsets as Start, measured from where the main camera is now.
		menuCameraPosition = new Vector3(gCamera.transform.position.x, gCamera.transform.position.y - 15.1f, gCamera.transform.position.z + 12f);
		// Lerp with t = 1 returns the end value, so the free camera snaps to the menu pose instead
		// of moving there.
		gFreeCamera.transform.position = Vector3.Lerp (gFreeCamera.transform.position, menuCameraPosition, 1);
		gFreeCamera.transform.rotation = Quaternion.Lerp(gFreeCamera.transform.rotation, freeCamDefaultRotation, 1);
	}
	//transition to main game
	public void menu_state_2(){
		// Only the title menu can start play; from any other state the call does nothing.
		if(menuState == 1){
			menuState = 2;
			// The table is cleared and refilled for each run, because menu_state_3 zeroes it at
			// game over.
			init_wave_data ();
			set_beach_waves ();
			// Wave 0 is the first tutorial wave and is also where the tutorial sequence returns
			// to.
			currentWave = 0;
			globalWaveTimer = 0;
			// Five gulls are spawned once per run, at fixed points to the left.
			spawn_obj(gSeagull, new Vector3(-20f, 7f, 30f));
			spawn_obj(gSeagull, new Vector3(-21f, 9f, 30f));
			spawn_obj(gSeagull, new Vector3(-20.5f, 11f, 31f));
			spawn_obj(gSeagull, new Vector3(-22f, 13f, 30f));
			spawn_obj(gSeagull, new Vector3(-22.5f, 15f, 31f));
			// Sends the title corgi away once play starts.
			LeadCorgiController lcc = gTitleCorgiA.GetComponent<LeadCorgiController> ();
			lcc.exitStage = true;
		}
	}
	//in game to game over state
	public void menu_state_3(){
		// Game over clears the boosts, then zeroes the wave table so no more objects spawn while
		// the state stays 3.
		menuState = 3;
		treatActive = false;
		ballActive = false;
		clockActive = false;
		init_wave_data ();
		//save game here
		Save ();
	}
	//game about
	public void menu_state_4(){
		// States 4 to 9 only set the number; other UI code presumably reacts to menuState.
		menuState = 4;
	}
	//game share
	public void menu_state_5(){
		menuState = 5;
	}
	//game shop
	public void menu_state_6(){
		menuState = 6;
	}
	//game coin spend loot box
	public void menu_state_7(){
		menuState = 7;
	}
	//game item spend loot box
	public void menu_state_8(){
		// The loot screen opens only with at least 100 coins, the same price give_loot charges.
		if(coinTotal >= 100){
			menuState = 8;
		}
	}
	//game wipe save confirm
	public void menu_state_9(){
		menuState = 9;
	}
	/// <summary>
	/// Fills the shared confirm shell with the chosen item's name, price and icon. It gives the
	/// same itemID to the confirm button and the shell, so the later buy uses the shown item.
	/// </summary>
	public void set_confirm_prompt(int itemID){
		UIConfirmButtonController cbc = gConfirmButton.GetComponent<UIConfirmButtonController>();
		cbc.itemID = itemID;
		UIItemButtonShellController itbc = gItemButtonShell.GetComponent<UIItemButtonShellController> ();
		itbc.itemID = itemID;
		Text itemText = gItemButtonShell.transform.Find("ButtonText").GetComponent<Text>(); 
		itemText.text = clothingUnlocks[itemID].unlockName;
		Text itemCoinCost = gItemButtonShell.transform.Find("CoinText").GetComponent<Text>(); 
		itemCoinCost.text = clothingUnlocks[itemID].coinPrice + "";
		Image itemImage = gItemButtonShell.transform.Find("ItemIcon").GetComponent<Image>();
		itemImage.sprite = clothingUnlocks[itemID].clothingIcon;
	}
	/// <summary>
	/// A buy succeeds only if the coins cover the price and the item is still locked. It then
	/// deducts the price, unlocks the item, turns it on, makes it the lead corgi's next outfit and
	/// saves.
	/// </summary>
	public void buy_item(int itemID){
		//make sure coins meets select item price 
		if(coinTotal < clothingUnlocks[itemID].coinPrice){
			//nothing should change
			return;
		}
		// Checked after the price check; an owned item costs nothing and changes nothing.
		if(clothingUnlocks[itemID].unlocked == true){
			return;
		}
		//then set item to be unlocked
		coinTotal -= clothingUnlocks[itemID].coinPrice;
		// The coin change is negative here, so update_coin_total plays the spend sounds.
		update_coin_total ();
		clothingUnlocks[itemID].unlocked = true;
		clothingUnlocks[itemID].toggledOn = true;
		// init_lead_corgi dresses the next lead corgi in this item.
		lastUnlock = itemID;
		//save game data
		Save();
	}
	/// <summary>
	/// Turning an item off removes it from the random picks in find_random_of_type; locked items
	/// cannot be turned on.
	/// </summary>
	public void toggle_item(int itemID){
		if(clothingUnlocks[itemID].unlocked == true){
			clothingUnlocks[itemID].toggledOn = !clothingUnlocks[itemID].toggledOn;
		}
	}
	/// <summary>
	/// A chest costs 100 coins. The first one always gives entry 19. After that a roll of 0 to 999
	/// sets the result: 0 to 99 a consumable, 100 to 599 a common, 600 to 899 an uncommon, 900 to
	/// 999 a rare.
	/// </summary>
	public void give_loot(){
		if(coinTotal < 100){
			//nothing should change
			return;
		}
		//then give loot
		coinTotal -= 100;
		// The coins are taken before the roll, so every outcome, including a duplicate, costs the
		// full 100.
		update_coin_total ();
		// chestTutorialDone turns true with the first chest, so the fixed reward is given once per
		// save.
		if (chestTutorialDone == false) {
			//tutorial reward
			clothingUnlocks [19].unlocked = true;
			clothingUnlocks [19].toggledOn = true;
			lastUnlock = 19;
			Debug.Log("Tutorial fur");
			chestTutorialDone = true;
			return;
		} else {
			int lootTarget = 0;
			// Random.Range(0, 1000) on ints gives 0 to 999, so each outcome band covers an exact
			// share: 10%, 50%, 30% and 10%.
			int lootRoll = UnityEngine.Random.Range(0, 1000);
			bool giveConsumable = false;
			if(lootRoll >= 0 && lootRoll < 100){
				//loses prize, has to win a item from prize wheel
				giveConsumable = true;
			}else if(lootRoll >= 100 && lootRoll < 600){
				//common item
				lootTarget = find_random_of_rarity("common");
				if(clothingUnlocks[lootTarget].unlocked == false){
					clothingUnlocks[lootTarget].unlocked = true;
					clothingUnlocks[lootTarget].toggledOn = true;
					lastUnlock = lootTarget;
					Debug.Log(lootTarget);
				}else{
					giveConsumable = true;
				}
			}else if(lootRoll >= 600 && lootRoll < 900){
				//uncommon
				lootTarget = find_random_of_rarity("uncommon");
				if(clothingUnlocks[lootTarget].unlocked == false){
					clothingUnlocks[lootTarget].unlocked = true;
					clothingUnlocks[lootTarget].toggledOn = true;
					lastUnlock = lootTarget;
					Debug.Log(lootTarget);
				}else{
					giveConsumable = true;
				}
			}else if(lootRoll >= 900 && lootRoll < 1000){
				//rare
				lootTarget = find_random_of_rarity("rare");
				if(clothingUnlocks[lootTarget].unlocked == false){
					clothingUnlocks[lootTarget].unlocked = true;
					clothingUnlocks[lootTarget].toggledOn = true;
					lastUnlock = lootTarget;
					Debug.Log(lootTarget);
				}else{
					giveConsumable = true;
				}
			}
			// A roll in the consumable band, or an item already owned, gives a treat, ball or
			// clock with equal odds.
			if(giveConsumable == true){
				//falsy, give a consumable
				int consumableRoll = UnityEngine.Random.Range(0, 3);
				// Random.Range(0, 3) gives 0, 1 or 2; lastUnlock records which consumable was won
				// as -2, -3 or -4.
				if(consumableRoll == 0){
					treatTotal++;
					lastUnlock = -2;
					Debug.Log("treat");
				}else if(consumableRoll == 1){
					ballTotal++;
					lastUnlock = -3;
					Debug.Log("ball");
				}else if(consumableRoll == 2){
					clockTotal++;
					lastUnlock = -4;
					Debug.Log("clock");
				}
			}
		}
		//save game data
		Save();
	}
	/// <summary>
	/// Picks a random in-use item of one rarity. It counts the matches, rolls a position among
	/// them, then finds the item at that position. Example: with 3 matches and a roll of 1, it
	/// returns the second matching index.
	/// </summary>
	private int find_random_of_rarity(string target){
		//get the amount of items of this rarity that are in use
		int matchCount = 0;
		for (int i = 0; i < clothingUnlocks.Length; i++) {
			if (clothingUnlocks [i].rarity == target && clothingUnlocks [i].inUse == true) {
				matchCount++;
			}
		}
		// With exactly one match the roll stays 0 and the first match is chosen without calling
		// Random.
		int diceRoll = 0;
		if (matchCount <= 0) {
			//there are none of this type, returning default value for skin
			return defaultUnlock;
		} else {
			// Random.Range(0, matchCount) excludes matchCount, so the roll is always a valid
			// position.
			if (matchCount > 1) {
				diceRoll = UnityEngine.Random.Range (0, matchCount);
			}
		}
		int diceCurrent = 0;
		//set default unlock as player gets nothing for some reason
		int diceLucky = defaultUnlock;
		for (int i = 0; i < clothingUnlocks.Length; i++) {
			if(clothingUnlocks[i].rarity == target &&  clothingUnlocks [i].inUse == true){
				// The first match whose count reaches the roll is taken.
				if(diceCurrent >= diceRoll){
					diceLucky = i;
					// Setting i past the end stops the loop after the pick.
					i = clothingUnlocks.Length;
				}
				diceCurrent++;
			}
		}
		return diceLucky;
	}
	//function for spawning objects
	void spawn_obj(GameObject gObjectType, Vector3 gSpawnLocation){
		// Uses the prefab's own rotation; the new instance is not kept, so spawned objects are
		// later found again by tag.
		Quaternion gSpawnRotation = gObjectType.transform.rotation;
		Instantiate(gObjectType, gSpawnLocation, gSpawnRotation);
	}
	//function for spawning corgis
	void init_corgis(){
		//set corgis in position
		for(int i = 0; i < gCorgiCount; i++){
			// Random.Range(-1, 1) with ints gives -1 or 0 for x. The z offset is 15 to 19 ahead of
			// the camera, because the int upper bound is excluded.
			gCorgis[i] = Instantiate(gLRCorgi, new Vector3(UnityEngine.Random.Range(-1, 1), 0f, gCamera.transform.position.z + UnityEngine.Random.Range(15, 20)), gLRCorgi.transform.rotation);
			// Each corgi is dressed separately: for each of the four item types, one unlocked and
			// switched-on item is picked at random.
			CorgiController cc = gCorgis[i].GetComponent<CorgiController> ();
			//set adornments
			cc.dress_corgi(clothingUnlocks[find_random_of_type("skin")], clothingUnlocks[find_random_of_type("collar")], clothingUnlocks[find_random_of_type("hat")], clothingUnlocks[find_random_of_type("outfit")]);
		}
	}
	//function for spawning leading corgi
	void init_lead_corgi(){
		// The lead corgi spawns at the main camera's position, ahead of the pack.
		gTitleCorgiA = Instantiate(gHRCorgi, gCamera.transform.position, gHRCorgi.transform.rotation);
		LeadCorgiController lcc = gTitleCorgiA.GetComponent<LeadCorgiController> ();
		//set adornments
		if(lastUnlock > -1){
			// A clothing index in lastUnlock is passed for all four slots, so only that one item
			// shows the latest win. Negative codes fall back to random items.
			lcc.dress_corgi(clothingUnlocks[lastUnlock], clothingUnlocks[lastUnlock], clothingUnlocks[lastUnlock], clothingUnlocks[lastUnlock]);
		}else{
			lcc.dress_corgi(clothingUnlocks[find_random_of_type("skin")], clothingUnlocks[find_random_of_type("collar")], clothingUnlocks[find_random_of_type("hat")], clothingUnlocks[find_random_of_type("outfit")]);
		}
	}
	//function for finding a random item id of select type
	int find_random_of_type(string target){
		//get the amount of items of this type that are unlocked and toggled on
		int matchCount = 0;
		// Same selection as find_random_of_rarity, but by type and only among items that are
		// unlocked and switched on.
		for (int i = 0; i < clothingUnlocks.Length; i++) {
			if (clothingUnlocks [i].unlockType == target && clothingUnlocks [i].unlocked == true && clothingUnlocks [i].toggledOn == true) {
				matchCount++;
			}
		}
		int diceRoll = 0;
		// With nothing of a type unlocked and on, the default index is returned even when its type
		// differs from the requested one.
		if (matchCount <= 0) {
			//there are none of this type, returning default value for skin
			return defaultUnlock;
		} else {
			// One match skips the random call; several get a uniform roll over their positions.
			if (matchCount > 1) {
				diceRoll = UnityEngine.Random.Range (0, matchCount);
			}
		}
		int diceCurrent = 0;
		//set default unlock as scientist skin if no skin found, else player will have to wait for skin to be found before any corgi's can spawn
		int diceLucky = defaultUnlock;
		for (int i = 0; i < clothingUnlocks.Length; i++) {
			if(clothingUnlocks[i].unlockType == target && clothingUnlocks [i].unlocked == true && clothingUnlocks [i].toggledOn == true){
				if(diceCurrent >= diceRoll){
					diceLucky = i;
					i = clothingUnlocks.Length;
				}
				diceCurrent++;
			}
		}
		return diceLucky;
	}
	//remove corgis
	void remove_corgis(){
		// Every object in the scene is checked by tag; removal takes effect at the end of the
		// frame.
		GameObject[] objects = GameObject.FindObjectsOfType<GameObject> ();
		foreach(GameObject ob in objects){
			//find objects to be removed
			if(ob.tag == "Corgi"){
				Destroy(ob.gameObject);
			}
		}
	}
	//remove obstacles
	void remove_obstacles(){
		// The tags removed here match the obstacle and pickup tags the loop shift moves, except
		// the corgi and camera tags.
		GameObject[] objects = GameObject.FindObjectsOfType<GameObject> ();
		foreach(GameObject ob in objects){
			//find objects to be removed
			if(ob.tag == "Obstacle" || ob.tag == "AttackObstacle" || ob.tag == "Check" || ob.tag == "Doodad"){
				Destroy(ob.gameObject);
			}
		}
	}
	/// <summary>
	/// Argument order is wave, slot, object ID, spawn tick, slot reset tick, x. The parameter named
	/// waveTimer is a slot index and hides the field of that name.
	/// </summary>
	void set_wave_data(int spawnWave, int waveTimer, int objectID, int spawnTime, int timerReset, int spawnX){
		waveData[spawnWave, waveTimer, 0] = objectID;
		waveData[spawnWave, waveTimer, 1] = spawnTime;
		waveData[spawnWave, waveTimer, 2] = timerReset;
		waveData[spawnWave, waveTimer, 3] = spawnX;
	}
	/// <summary>
	/// Zeroes all 5000 cells; afterwards FixedUpdate spawns nothing and sees every wave as 0 ticks
	/// long.
	/// </summary>
	void init_wave_data(){
		for (int i = 0; i < waveLimit; i++) {
			for (int j = 0; j < timerLimit; j++) {
				for (int k = 0; k < 4; k++) {
					waveData [i, j, k] = 0;
				}
			}
		}
	}
	//set level waves for beach level
	void set_beach_waves(){
		//wave 0, tutorial
		set_wave_data (0, 1, 5, 3, 8, 6);
		// Example: wave 0, slot 1 spawns object 5 at tick 3, 6 units to the side; every slot of
		// the wave resets at 8, so wave 0 lasts 8 ticks.
		set_wave_data (0, 2, 16, 2, 8, 2);
		set_wave_data (0, 3, 10, 1, 8, -5);
		set_wave_data (0, 4, 10, 4, 8, -4);

		//wave 1
		set_wave_data (1, 1, 1, 2, 30, 4);
		// All slots in a wave share one reset value, so each slot fires once per wave; the wave
		// ends at tick 30 here.
		set_wave_data (1, 2, 1, 6, 30, 6);
		set_wave_data (1, 3, 1, 12, 30, 5);
		set_wave_data (1, 4, 13, 1, 30, 0);
		set_wave_data (1, 5, 13, 5, 30, 1);
		set_wave_data (1, 6, 13, 10, 30, 0);
		set_wave_data (1, 7, 2, 7, 30, -1);
		set_wave_data (1, 8, 6, 20, 30, 1);
		set_wave_data (1, 9, 19, 17, 30, 1);

		//wave 2
		set_wave_data (2, 1, 14, 4, 20, -5);
		set_wave_data (2, 2, 8, 7, 20, 1);
		set_wave_data (2, 3, 0, 7, 20, 3);
		set_wave_data (2, 4, 0, 10, 20, 6);
		set_wave_data (2, 5, 5, 10, 20, 7);
		set_wave_data (2, 6, 9, 15, 20, -4);
		set_wave_data (2, 7, 11, 15, 20, -5);
		set_wave_data (2, 8, 10, 13, 20, -7);
		set_wave_data (2, 9, 16, 18, 20, 2);

		//wave 3
		set_wave_data (3, 1, 13, 1, 20, 0);
		set_wave_data (3, 2, 13, 4, 20, 0);
		set_wave_data (3, 3, 2, 3, 20, -1);
		set_wave_data (3, 4, 5, 9, 20, 6);
		set_wave_data (3, 5, 3, 9, 20, -8);
		set_wave_data (3, 6, 4, 11, 20, -6);
		set_wave_data (3, 7, 7, 16, 20, -18);
		set_wave_data (3, 8, 15, 16, 20, 5);
		set_wave_data (3, 9, 0, 18, 20, 1);
		set_wave_data (3, 10, 3, 18, 20, 2);

		//wave 4
		set_wave_data (4, 1, 13, 1, 15, -1);
		set_wave_data (4, 2, 13, 6, 15, -1);
		set_wave_data (4, 3, 13, 8, 15, 0);
		set_wave_data (4, 4, 18, 5, 15, 3);
		set_wave_data (4, 5, 2, 5, 15, -2);
		set_wave_data (4, 6, 2, 9, 15, -2);
		set_wave_data (4, 7, 5, 3, 15, 5);
		set_wave_data (4, 8, 5, 10, 15, 6);
		set_wave_data (4, 9, 4, 7, 15, 5);

		//wave 5
		set_wave_data (5, 1, 4, 9, 20, -4);
		set_wave_data (5, 2, 3, 4, 20, -6);
		set_wave_data (5, 3, 7, 7, 20, -18);
		set_wave_data (5, 4, 16, 9, 20, 4);
		set_wave_data (5, 5, 7, 13, 20, -18);

		//wave 6
		set_wave_data (6, 1, 1, 1, 15, 5);
		set_wave_data (6, 2, 1, 7, 15, 5);
		set_wave_data (6, 3, 16, 3, 15, -4);
		set_wave_data (6, 4, 7, 14, 15, -18);
		set_wave_data (6, 5, 0, 3, 15, -1);
		set_wave_data (6, 6, 5, 9, 15, 4);

		//wave 7
		set_wave_data (7, 1, 18, 6, 15, -4);
		set_wave_data (7, 2, 10, 1, 15, -6);
		set_wave_data (7, 3, 10, 3, 15, -5);
		set_wave_data (7, 4, 10, 4, 15, -7);
		set_wave_data (7, 5, 14, 14, 15, -5);
		set_wave_data (7, 6, 12, 13, 15, -4);
		set_wave_data (7, 7, 2, 12, 15, -1);
		set_wave_data (7, 8, 2, 3, 15, 0);
		set_wave_data (7, 9, 5, 10, 15, 6);
		set_wave_data (7, 10, 13, 2, 15, 0);
		set_wave_data (7, 11, 13, 4, 15, 1);
		set_wave_data (7, 12, 13, 7, 15, 1);
		set_wave_data (7, 13, 13, 9, 15, 0);
		set_wave_data (7, 14, 13, 11, 15, 1);

		//wave 8
		set_wave_data (8, 1, 15, 10, 15, 1);
		set_wave_data (8, 2, 7, 9, 15, -18);
		set_wave_data (8, 3, 5, 7, 15, -4);
		set_wave_data (8, 4, 5, 13, 15, -3);
		set_wave_data (8, 5, 4, 11, 15, 6);
		set_wave_data (8, 6, 8, 13, 15, 7);

		//wave 9
		set_wave_data (9, 1, 9, 18, 30, -2);
		// Wave 9 mixes spawn ticks up to 30 with a reset of 30, so the last slots fire on the
		// wave's final tick.
		set_wave_data (9, 2, 9, 24, 30,  0);
		set_wave_data (9, 3, 15, 21, 30, 4);
		set_wave_data (9, 4, 10, 8, 30, -4);
		set_wave_data (9, 5, 11, 12, 30, -5);
		set_wave_data (9, 6, 5, 6, 30, 5);
		set_wave_data (9, 7, 7, 2, 30, -20);
		set_wave_data (9, 8, 3, 26, 30, -5);
		set_wave_data (9, 9, 14, 27, 30, -4);
		set_wave_data (9, 10, 0, 26, 30, 4);
		set_wave_data (9, 11, 0, 28, 30, 4);
		set_wave_data (9, 12, 4, 28, 30, 6);
		set_wave_data (9, 13, 10, 24, 30, -6);
		set_wave_data (9, 14, 10, 29, 30, -3);
		set_wave_data (9, 15, 3, 30, 30, 7);

		//wave 10
		set_wave_data (10, 1, 7, 12, 24, -18);
		set_wave_data (10, 2, 0, 1, 24, 5);
		set_wave_data (10, 3, 0, 4, 24, 2);
		set_wave_data (10, 4, 0, 7, 24, 1);
		set_wave_data (10, 5, 16, 16, 24, -2);
		set_wave_data (10, 6, 4, 5, 24, -4);
		set_wave_data (10, 7, 3, 10, 24, 2);
		set_wave_data (10, 8, 12, 3, 24, -5);
		set_wave_data (10, 9, 5, 18, 24, 7);
		set_wave_data (10, 10, 1, 15, 24, 6);
		set_wave_data (10, 11, 1, 21, 24, 5);
		set_wave_data (10, 12, 13, 19, 24, 2);
		set_wave_data (10, 13, 13, 22, 24, 2);
		set_wave_data (10, 14, 2, 21, 24, 1);

		//wave 11
		set_wave_data (11, 1, 6, 15, 30, 0);
		set_wave_data (11, 2, 19, 13, 30, 0);
		set_wave_data (11, 3, 9, 18, 30, -3);
		set_wave_data (11, 4, 8, 4, 30, 6);
		set_wave_data (11, 5, 0, 4, 30, 8);
		set_wave_data (11, 6, 7, 21, 30, -18);
		set_wave_data (11, 7, 4, 6, 30, -5);
		set_wave_data (11, 8, 5, 23, 30, -2);
		set_wave_data (11, 9, 1, 25, 30, 4);
		set_wave_data (11, 10, 5, 26, 30, 6);
		set_wave_data (11, 11, 0, 2, 30, -5);
		set_wave_data (11, 12, 11, 4, 30, -6);
		set_wave_data (11, 13, 13, 23, 30, 1);
		set_wave_data (11, 14, 13, 25, 30, 0);
		set_wave_data (11, 15, 13, 27, 30, 0);
		set_wave_data (11, 16, 10, 27, 30, -5);
		set_wave_data (11, 17, 10, 30, 30, -7);
		set_wave_data (11, 18, 10, 29, 30, -6);
		set_wave_data (11, 19, 14, 4, 30, 2);

		//wave 12
		set_wave_data (12, 1, 16, 15, 30, -4);
		set_wave_data (12, 2, 9, 15, 30, -4);
		set_wave_data (12, 3, 9, 19, 30, -1);
		set_wave_data (12, 4, 9, 24, 30, 2);
		set_wave_data (12, 5, 2, 6, 30, 4);
		set_wave_data (12, 6, 13, 2, 30, 1);
		set_wave_data (12, 7, 13, 4, 30, 2);
		set_wave_data (12, 8, 7, 21, 30, -18);
		set_wave_data (12, 9, 1, 23, 30, 5);
		set_wave_data (12, 10, 0, 20, 30, 5);
		set_wave_data (12, 11, 9, 30, 30, 1);
		set_wave_data (12, 12, 10, 24, 30, -2);
		set_wave_data (12, 13, 11, 25, 30, -4);
		set_wave_data (12, 14, 10, 30, 30, -1);
		set_wave_data (12, 15, 2, 25, 30, 3);
		set_wave_data (12, 16, 13, 24, 30, 1);

		//wave 13
		set_wave_data (13, 1, 15, 16, 25, 5);
		set_wave_data (13, 2, 1, 4, 25, 3);
		set_wave_data (13, 3, 5, 19, 25, 4);
		set_wave_data (13, 4, 0, 19, 25, 6);
		set_wave_data (13, 5, 1, 7, 25, 3);
		set_wave_data (13, 6, 1, 12, 25, 4);
		set_wave_data (13, 7, 9, 25, 25, 0);
		set_wave_data (13, 8, 0, 21, 25, 7);
		set_wave_data (13, 9, 2, 3, 25, -2);
		set_wave_data (13, 10, 2, 9, 25, -3);
		set_wave_data (13, 11, 13, 2, 25, -1);
		set_wave_data (13, 12, 13, 6, 25, 0);
		set_wave_data (13, 13, 13, 8, 25, -1);
		set_wave_data (13, 14, 12, 10, 25, -6);
		set_wave_data (13, 15, 10, 2, 25, -7);
		set_wave_data (13, 16, 7, 21, 25, -18);
		set_wave_data (13, 17, 4, 22, 25, -1);
		set_wave_data (13, 18, 3, 17, 25, -4);
		set_wave_data (13, 19, 3, 24, 25, -3);

		//wave 14
		set_wave_data (14, 1, 5, 2, 30, 4);
		set_wave_data (14, 2, 11, 6, 30, -6);
		set_wave_data (14, 3, 10, 5, 30, -4);
		set_wave_data (14, 4, 16, 16, 30, -4);
		set_wave_data (14, 5, 4, 6, 30, 3);
		set_wave_data (14, 6, 3, 9, 30, 4);
		set_wave_data (14, 7, 0, 9, 30, 6);
		set_wave_data (14, 8, 1, 17, 30, 4);
		set_wave_data (14, 9, 1, 21, 30, 5);
		set_wave_data (14, 10, 1, 25, 30, 5);
		set_wave_data (14, 11, 1, 28, 30, 4);
		set_wave_data (14, 12, 13, 19, 30, 1);
		set_wave_data (14, 13, 13, 22, 30, 0);
		set_wave_data (14, 14, 13, 24, 30, 0);
		set_wave_data (14, 15, 13, 27, 30, 0);
		set_wave_data (14, 16, 13, 29, 30, 1);
		set_wave_data (14, 17, 10, 20, 30, -4);
		set_wave_data (14, 18, 4, 29, 30, -5);

		//wave 15
		set_wave_data (15, 1, 15, 24, 30, -4);
		set_wave_data (15, 2, 9, 30, 30, -2);
		set_wave_data (15, 3, 12, 12, 30, -1);
		set_wave_data (15, 4, 5, 15, 30, 5);
		set_wave_data (15, 5, 12, 8, 30, -5);
		set_wave_data (15, 6, 3, 2, 30, 5);
		set_wave_data (15, 7, 0, 4, 30, 5);
		set_wave_data (15, 8, 0, 6, 30, 5);
		// Two slots may share a spawn tick with different x values to place objects side by side;
		// here both fire at tick 6.
		set_wave_data (15, 9, 0, 6, 30, 7);
		set_wave_data (15, 10, 4, 13, 30, 4);
		set_wave_data (15, 11, 0, 8, 30, 6);
		set_wave_data (15, 12, 8, 22, 30, 4);
		set_wave_data (15, 13, 0, 29, 30, 5);
		set_wave_data (15, 14, 3, 30, 30, 7);
		// An x of -19 or -20 for object 7 appears only in some waves; most of its entries use -18.
		set_wave_data (15, 15, 7, 29, 30, -19);
	
		//wave 16
		set_wave_data (16, 1, 13, 3, 25, -1);
		set_wave_data (16, 2, 16, 20, 25, -4);
		set_wave_data (16, 3, 2, 6, 25, -1);
		set_wave_data (16, 4, 13, 8, 25, 0);
		set_wave_data (16, 5, 13, 10, 25, 0);
		set_wave_data (16, 6, 2, 12, 25, -1);
		set_wave_data (16, 7, 9, 24, 25, 1);
		set_wave_data (16, 8, 0, 24, 25, 2);
		set_wave_data (16, 9, 1, 22, 25, 4);
		set_wave_data (16, 10, 5, 19, 25, 6);
		set_wave_data (16, 11, 4, 8, 25, 5);
		set_wave_data (16, 12, 0, 9, 25, 7);
		set_wave_data (16, 13, 10, 9, 25, -5);
		set_wave_data (16, 14, 12, 7, 25, -6);
		set_wave_data (16, 15, 12, 11, 25, -5);

		//wave 17
		set_wave_data (17, 1, 16, 12, 25, 4);
		set_wave_data (17, 2, 5, 3, 25, -2);
		set_wave_data (17, 3, 7, 17, 25, -18);
		set_wave_data (17, 4, 3, 16, 25, -2);
		set_wave_data (17, 5, 0, 4, 25, 3);
		set_wave_data (17, 6, 5, 18, 25, 4);
		set_wave_data (17, 7, 0, 6, 25, 5);
		set_wave_data (17, 8, 10, 7, 25, -5);
		set_wave_data (17, 9, 10, 22, 25, -3);
		set_wave_data (17, 10, 11, 9, 25, -4);
		set_wave_data (17, 11, 0, 4, 25, -3);
		set_wave_data (17, 12, 4, 7, 25, 6);

		//wave 18
		set_wave_data (18, 1, 16, 22, 25, 0);
		set_wave_data (18, 2, 9, 25, 25, -2);
		set_wave_data (18, 3, 9, 25, 25, 2);
		set_wave_data (18, 4, 0, 14, 25, 0);
		set_wave_data (18, 5, 0, 21, 25, 4);
		set_wave_data (18, 6, 3, 23, 25, 6);
		set_wave_data (18, 7, 4, 24, 25, 5);
		set_wave_data (18, 8, 4, 3, 25, -4);
		set_wave_data (18, 9, 7, 18, 25, -18);
		set_wave_data (18, 10, 5, 10, 25, 5);
		set_wave_data (18, 11, 0, 9, 25, 6);
		set_wave_data (18, 12, 10, 5, 25, -3);

		//wave 19
		set_wave_data (19, 1, 18, 13, 25, -3);
		set_wave_data (19, 2, 7, 7, 25, -18);
		set_wave_data (19, 3, 1, 18, 25, 4);
		set_wave_data (19, 4, 1, 15, 25, 4);
		set_wave_data (19, 5, 5, 20, 25, -5);
		set_wave_data (19, 6, 0, 19, 25, -6);
		set_wave_data (19, 7, 0, 13, 25, 6);
		set_wave_data (19, 8, 13, 11, 25, 0);
		set_wave_data (19, 9, 13, 4, 25, 0);
		set_wave_data (19, 10, 2, 9, 25, 1);
		set_wave_data (19, 11, 4, 2, 25, 6);
		set_wave_data (19, 12, 9, 25, 25, 2);
		set_wave_data (19, 13, 12, 4, 25, -6);
		set_wave_data (19, 14, 12, 16, 25, -4);
		set_wave_data (19, 15, 12, 18, 25, -3);

		//wave 20
		set_wave_data (20, 1, 16, 18, 25, 4);
		set_wave_data (20, 2, 9, 22, 25, 0);
		set_wave_data (20, 3, 9, 18, 25, 2);
		set_wave_data (20, 4, 7, 18, 25, -18);
		set_wave_data (20, 5, 13, 2, 25, 0);
		set_wave_data (20, 6, 13, 6, 25, 1);
		set_wave_data (20, 7, 13, 8, 25, 0);
		set_wave_data (20, 8, 0, 12, 25, 6);
		set_wave_data (20, 9, 5, 11, 25, 6);
		set_wave_data (20, 10, 1, 5, 25, 5);
		set_wave_data (20, 11, 1, 8, 25, 5);
		set_wave_data (20, 12, 3, 14, 25, -3);
		set_wave_data (20, 13, 4, 20, 25, -1);
		set_wave_data (20, 14, 2, 5, 25, -2);
		set_wave_data (20, 15, 10, 3, 25, -3);
		set_wave_data (20, 16, 10, 7, 25, -5);
		set_wave_data (20, 17, 10, 20, 25, -6);
		set_wave_data (20, 18, 11, 23, 25, -7);

		//wave 21
		set_wave_data (21, 1, 16, 6, 25, 0);
		set_wave_data (21, 2, 7, 3, 25, -18);
		set_wave_data (21, 3, 7, 20, 25, -18);
		set_wave_data (21, 4, 9, 25, 25, 3);
		set_wave_data (21, 5, 1, 13, 25, 5);
		set_wave_data (21, 6, 1, 21, 25, 6);
		set_wave_data (21, 7, 2, 22, 25, -1);
		set_wave_data (21, 8, 13, 18, 25, 0);
		set_wave_data (21, 9, 13, 24, 25, 0);
		set_wave_data (21, 10, 0, 13, 25, -1);
		set_wave_data (21, 11, 3, 11, 25, -2);
		set_wave_data (21, 12, 5, 10, 25, 5);
		set_wave_data (21, 13, 4, 17, 25, -5);
		set_wave_data (21, 14, 0, 23, 25, 5);

		//wave 22
		set_wave_data (22, 1, 15, 8, 25, -2);
		set_wave_data (22, 2, 9, 25, 25, 0);
		set_wave_data (22, 3, 7, 11, 25, -18);
		set_wave_data (22, 4, 9, 22, 25, 2);
		set_wave_data (22, 5, 13, 13, 25, 0);
		set_wave_data (22, 6, 13, 15, 25, 0);
		set_wave_data (22, 7, 13, 18, 25, 1);
		set_wave_data (22, 8, 5, 5, 25, 6);
		set_wave_data (22, 9, 0, 7, 25, 5);
		set_wave_data (22, 10, 1, 17, 25, 4);
		set_wave_data (22, 11, 1, 14, 25, 5);
		set_wave_data (22, 12, 1, 22, 25, 5);
		set_wave_data (22, 13, 2, 23, 25, -1);
		set_wave_data (22, 14, 13, 21, 25, 0);
		set_wave_data (22, 15, 11, 19, 25, -6);
		set_wave_data (22, 16, 10, 16, 25, -4);
		set_wave_data (22, 17, 10, 3, 25, -6);

		//wave 23
		set_wave_data (23, 1, 16, 20, 25, -2);
		set_wave_data (23, 2, 7, 11, 25, -18);
		set_wave_data (23, 3, 9, 22, 25, 0);
		set_wave_data (23, 4, 9, 25, 25, 2);
		set_wave_data (23, 5, 9, 19, 25, -2);
		set_wave_data (23, 6, 0, 4, 25, 7);
		set_wave_data (23, 7, 12, 2, 25, -4);
		set_wave_data (23, 8, 4, 6, 25, 7);
		set_wave_data (23, 9, 5, 23, 25, -4);
		set_wave_data (23, 10, 3, 22, 25, -5);
		set_wave_data (23, 11, 0, 22, 25, 6);
		set_wave_data (23, 12, 0, 24, 25, 7);
		set_wave_data (23, 13, 3, 22, 25, 7);
		set_wave_data (23, 14, 5, 13, 25, 6);
		set_wave_data (23, 15, 10, 20, 25, -6);
		set_wave_data (23, 16, 10, 21, 25, -5);

		//wave 24
		set_wave_data (24, 1, 6, 7, 30, 0);
		set_wave_data (24, 2, 19, 5, 30, 0);
		set_wave_data (24, 3, 4, 28, 30, -3);
		set_wave_data (24, 4, 9, 23, 30, 0);
		set_wave_data (24, 5, 9, 30, 30, 2);
		set_wave_data (24, 6, 7, 12, 30, -18);
		set_wave_data (24, 7, 0, 17, 30, 5);
		set_wave_data (24, 8, 1, 19, 30, 5);
		set_wave_data (24, 9, 3, 10, 30, 6);
		set_wave_data (24, 10, 0, 17, 30, 7);
		set_wave_data (24, 11, 10, 4, 30, -5);
		set_wave_data (24, 12, 12, 5, 30, -7);
		set_wave_data (24, 13, 12, 15, 30, -6);
		set_wave_data (24, 14, 8, 24, 30, 4);
		set_wave_data (24, 15, 14, 26, 30, -4);
	}
	void init_unlock_data(){
		// Runs again on wipe_save, so a wipe also clears the lead corgi's last outfit.
		lastUnlock = -1;
		// Must be an index the array holds, because both random pickers can return it.
		defaultUnlock = 20;
		//fill unlocks
		clothingUnlocks = new ClothingUnlock[133];
		//Collars
		clothingUnlocks[0] = new ClothingUnlock(true, false, false, "Red Heart Corgi Collar", "collar", "Collar001", "common", 120, clothingTextures[0], clothingIcons[0]);
		// Array order matters: Save and Load store unlock flags by index, so inserting or
		// reordering entries moves saved unlocks onto other items. Collars take indices 0 to 18,
		// skins 19 to 24, hats 25 to 78, outfits 79 to 124, and extra items 125 to 132.
		clothingUnlocks[1] = new ClothingUnlock(true, false, false, "Blue Heart Corgi Collar", "collar", "Collar001", "common", 120, clothingTextures[1], clothingIcons[1]);
		clothingUnlocks[2] = new ClothingUnlock(true, false, false, "Green Heart Corgi Collar", "collar", "Collar001", "common", 120, clothingTextures[2], clothingIcons[2]);
		clothingUnlocks[3] = new ClothingUnlock(true, false, false, "Purple Heart Corgi Collar", "collar", "Collar001", "common", 120, clothingTextures[3], clothingIcons[3]);
		clothingUnlocks[4] = new ClothingUnlock(true, false, false, "Blue Round Corgi Collar", "collar", "Collar002", "common", 120, clothingTextures[4], clothingIcons[4]);
		clothingUnlocks[5] = new ClothingUnlock(true, false, false, "Red Round Corgi Collar", "collar", "Collar002", "common", 120, clothingTextures[5], clothingIcons[5]);
		clothingUnlocks[6] = new ClothingUnlock(true, false, false, "Yellow Round Corgi Collar", "collar", "Collar002", "common", 120, clothingTextures[6], clothingIcons[6]);
		clothingUnlocks[7] = new ClothingUnlock(true, false, false, "Pink Round Corgi Collar", "collar", "Collar002", "common", 120, clothingTextures[7], clothingIcons[7]);
		clothingUnlocks[8] = new ClothingUnlock(true, false, false, "Corgi Guard Whistle", "collar", "Collar003", "uncommon", 140, clothingTextures[8], clothingIcons[8]);
		clothingUnlocks[9] = new ClothingUnlock(true, false, false, "Gold Corgbloon Collar", "collar", "Collar004", "rare", 160, clothingTextures[9], clothingIcons[9]);
		clothingUnlocks[10] = new ClothingUnlock(true, false, false, "Red Corgic Talisman", "collar", "Collar005", "rare", 160, clothingTextures[10], clothingIcons[10]);
		clothingUnlocks[11] = new ClothingUnlock(true, false, false, "Blue Corgic Talisman", "collar", "Collar005", "rare", 160, clothingTextures[11], clothingIcons[11]);
		clothingUnlocks[12] = new ClothingUnlock(true, false, false, "Yellow Corgic Talisman", "collar", "Collar005", "rare", 160, clothingTextures[12], clothingIcons[12]);
		clothingUnlocks[13] = new ClothingUnlock(true, false, false, "Green Corgic Talisman", "collar", "Collar005", "rare", 160, clothingTextures[13], clothingIcons[13]);
		clothingUnlocks[14] = new ClothingUnlock(true, false, false, "Pink Corgic Talisman", "collar", "Collar005", "rare", 160, clothingTextures[14], clothingIcons[14]);
		clothingUnlocks[15] = new ClothingUnlock(true, false, false, "Purple Corgic Talisman", "collar", "Collar005", "rare", 160, clothingTextures[15], clothingIcons[15]);
		clothingUnlocks[16] = new ClothingUnlock(true, false, false, "Orange Corgi Anning Collar", "collar", "Collar006", "uncommon", 140, clothingTextures[16], clothingIcons[16]);
		clothingUnlocks[17] = new ClothingUnlock(true, false, false, "Blue Corgi Anning Collar", "collar", "Collar006", "uncommon", 140, clothingTextures[17], clothingIcons[17]);
		clothingUnlocks[18] = new ClothingUnlock(true, false, false, "Pink Corgi Anning Collar", "collar", "Collar006", "uncommon", 140, clothingTextures[18], clothingIcons[18]);
		//Skins
		clothingUnlocks[19] = new ClothingUnlock(true, false, false, "Noobie Fur", "skin", "none", "common", 400, clothingTextures[19], clothingIcons[19]);
		// Index 20 is defaultUnlock and the only entry built with its second and third arguments
		// true.
		clothingUnlocks[20] = new ClothingUnlock(true, true, true, "Ein Fur", "skin", "none", "common", 400, clothingTextures[20], clothingIcons[20]);
		clothingUnlocks[21] = new ClothingUnlock(true, false, false, "Ginger Fur", "skin", "none", "common", 400, clothingTextures[21], clothingIcons[21]);
		clothingUnlocks[22] = new ClothingUnlock(true, false, false, "Buttercup Fur", "skin", "none", "rare", 480, clothingTextures[22], clothingIcons[22]);
		clothingUnlocks[23] = new ClothingUnlock(true, false, false, "Tater Fur", "skin", "none", "common", 400, clothingTextures[23], clothingIcons[23]);
		clothingUnlocks[24] = new ClothingUnlock(true, false, false, "Pepper Fur", "skin", "none", "uncommon", 440, clothingTextures[24], clothingIcons[24]);
		//Hats
		clothingUnlocks[25] = new ClothingUnlock(true, false, false, "Corggidelphia Corgis Cap", "hat", "Hat001", "common", 180, clothingTextures[25], clothingIcons[25]);
		clothingUnlocks[26] = new ClothingUnlock(true, false, false, "Corgland Barkthletics Cap", "hat", "Hat001", "common", 180, clothingTextures[26], clothingIcons[26]);
		clothingUnlocks[27] = new ClothingUnlock(true, false, false, "Corginnati Corgs Cap", "hat", "Hat001", "common", 180, clothingTextures[27], clothingIcons[27]);
		clothingUnlocks[28] = new ClothingUnlock(true, false, false, "Doggie Hinson Cap", "hat", "Hat001", "common", 180, clothingTextures[28], clothingIcons[28]);
		clothingUnlocks[29] = new ClothingUnlock(true, false, false, "Barkimore Corgioles Cap", "hat", "Hat001", "common", 180, clothingTextures[29], clothingIcons[29]);
		clothingUnlocks[30] = new ClothingUnlock(true, false, false, "Red Corgy Time Beanie", "hat", "Hat002", "common", 180, clothingTextures[30], clothingIcons[30]);
		clothingUnlocks[31] = new ClothingUnlock(true, false, false, "Yellow Corgy Time Beanie", "hat", "Hat002", "common", 180, clothingTextures[31], clothingIcons[31]);
		clothingUnlocks[32] = new ClothingUnlock(true, false, false, "Purple Corgy Time Beanie", "hat", "Hat002", "common", 180, clothingTextures[32], clothingIcons[32]);
		clothingUnlocks[33] = new ClothingUnlock(true, false, false, "Orange Corgy Time Beanie", "hat", "Hat002", "common", 180, clothingTextures[33], clothingIcons[33]);
		clothingUnlocks[34] = new ClothingUnlock(true, false, false, "Red Barkael Phelps Goggles", "hat", "Hat003", "common", 180, clothingTextures[34], clothingIcons[34]);
		clothingUnlocks[35] = new ClothingUnlock(true, false, false, "Blue Barkael Phelps Goggles", "hat", "Hat003", "common", 180, clothingTextures[35], clothingIcons[35]);
		clothingUnlocks[36] = new ClothingUnlock(true, false, false, "Pink Barkael Phelps Goggles", "hat", "Hat003", "common", 180, clothingTextures[36], clothingIcons[36]);
		clothingUnlocks[37] = new ClothingUnlock(true, false, false, "Orange Barkael Phelps Goggles", "hat", "Hat003", "common", 180, clothingTextures[37], clothingIcons[37]);
		clothingUnlocks[38] = new ClothingUnlock(true, false, false, "Yellow Barkael Phelps Goggles", "hat", "Hat003", "common", 180, clothingTextures[38], clothingIcons[38]);
		clothingUnlocks[39] = new ClothingUnlock(true, false, false, "Green Barkael Phelps Goggles", "hat", "Hat003", "common", 180, clothingTextures[39], clothingIcons[39]);
		clothingUnlocks[40] = new ClothingUnlock(true, false, false, "Purple Barkael Phelps Goggles", "hat", "Hat003", "common", 180, clothingTextures[40], clothingIcons[40]);
		clothingUnlocks[41] = new ClothingUnlock(true, false, false, "White Barkael Phelps Goggles", "hat", "Hat003", "common", 180, clothingTextures[41], clothingIcons[41]);
		clothingUnlocks[42] = new ClothingUnlock(true, false, false, "Black Barkael Phelps Goggles", "hat", "Hat003", "common", 180, clothingTextures[42], clothingIcons[42]);
		clothingUnlocks[43] = new ClothingUnlock(true, false, false, "Lief Corgison Helmet", "hat", "Hat004", "rare", 220, clothingTextures[43], clothingIcons[43]);
		clothingUnlocks[44] = new ClothingUnlock(true, false, false, "Red Jolly Corger", "hat", "Hat005", "rare", 220, clothingTextures[44], clothingIcons[44]);
		clothingUnlocks[45] = new ClothingUnlock(true, false, false, "Blue Jolly Corger", "hat", "Hat005", "rare", 220, clothingTextures[45], clothingIcons[45]);
		clothingUnlocks[46] = new ClothingUnlock(true, false, false, "Orange Jolly Corger", "hat", "Hat005", "rare", 220, clothingTextures[46], clothingIcons[46]);
		clothingUnlocks[47] = new ClothingUnlock(true, false, false, "Yellow Jolly Corger", "hat", "Hat005", "rare", 220, clothingTextures[47], clothingIcons[47]);
		clothingUnlocks[48] = new ClothingUnlock(true, false, false, "Green Jolly Corger", "hat", "Hat005", "rare", 220, clothingTextures[48], clothingIcons[48]);
		clothingUnlocks[49] = new ClothingUnlock(true, false, false, "Purple Jolly Corger", "hat", "Hat005", "rare", 220, clothingTextures[49], clothingIcons[49]);
		clothingUnlocks[50] = new ClothingUnlock(true, false, false, "Pink Jolly Corger", "hat", "Hat005", "rare", 220, clothingTextures[50], clothingIcons[50]);
		clothingUnlocks[51] = new ClothingUnlock(true, false, false, "Red Corgsther Williams Cap", "hat", "Hat006", "common", 180, clothingTextures[51], clothingIcons[51]);
		clothingUnlocks[52] = new ClothingUnlock(true, false, false, "Yellow Corgsther Williams Cap", "hat", "Hat006", "common", 180, clothingTextures[52], clothingIcons[52]);
		clothingUnlocks[53] = new ClothingUnlock(true, false, false, "Green Corgsther Williams Cap", "hat", "Hat006", "common", 180, clothingTextures[53], clothingIcons[53]);
		clothingUnlocks[54] = new ClothingUnlock(true, false, false, "Blue Corgsther Williams Cap", "hat", "Hat006", "common", 180, clothingTextures[54], clothingIcons[54]);
		clothingUnlocks[55] = new ClothingUnlock(true, false, false, "Purple Corgsther Williams Cap", "hat", "Hat006", "common", 180, clothingTextures[55], clothingIcons[55]);
		clothingUnlocks[56] = new ClothingUnlock(true, false, false, "Pink Corgsther Williams Cap", "hat", "Hat006", "common", 180, clothingTextures[56], clothingIcons[56]);
		clothingUnlocks[57] = new ClothingUnlock(true, false, false, "White Corgsther Williams Cap", "hat", "Hat006", "common", 180, clothingTextures[57], clothingIcons[57]);
		clothingUnlocks[58] = new ClothingUnlock(true, false, false, "Black Corgsther Williams Cap", "hat", "Hat006", "common", 180, clothingTextures[58], clothingIcons[58]);
		clothingUnlocks[59] = new ClothingUnlock(true, false, false, "Green Brogi Shades", "hat", "Hat007", "uncommon", 200, clothingTextures[59], clothingIcons[59]);
		clothingUnlocks[60] = new ClothingUnlock(true, false, false, "Red Brogi Shades", "hat", "Hat007", "uncommon", 200, clothingTextures[60], clothingIcons[60]);
		clothingUnlocks[61] = new ClothingUnlock(true, false, false, "Blue Brogi Shades", "hat", "Hat007", "uncommon", 200, clothingTextures[61], clothingIcons[61]);
		clothingUnlocks[62] = new ClothingUnlock(true, false, false, "Pink Brogi Shades", "hat", "Hat007", "uncommon", 200, clothingTextures[62], clothingIcons[62]);
		clothingUnlocks[63] = new ClothingUnlock(true, false, false, "Purple Brogi Shades", "hat", "Hat007", "uncommon", 200, clothingTextures[63], clothingIcons[63]);
		clothingUnlocks[64] = new ClothingUnlock(true, false, false, "Orange Brogi Shades", "hat", "Hat007", "uncommon", 200, clothingTextures[64], clothingIcons[64]);
		clothingUnlocks[65] = new ClothingUnlock(true, false, false, "Yellow Brogi Shades", "hat", "Hat007", "uncommon", 200, clothingTextures[65], clothingIcons[65]);
		clothingUnlocks[66] = new ClothingUnlock(true, false, false, "White Brogi Shades", "hat", "Hat007", "uncommon", 200, clothingTextures[66], clothingIcons[66]);
		clothingUnlocks[67] = new ClothingUnlock(true, false, false, "Black Brogi Shades", "hat", "Hat007", "uncommon", 200, clothingTextures[67], clothingIcons[67]);
		clothingUnlocks[68] = new ClothingUnlock(true, false, false, "Gold Corger S. Thompson Aviators", "hat", "Hat008", "rare", 220, clothingTextures[68], clothingIcons[68]);
		clothingUnlocks[69] = new ClothingUnlock(true, false, false, "Silver Corger S. Thompson Aviators", "hat", "Hat008", "rare", 220, clothingTextures[69], clothingIcons[69]);
		clothingUnlocks[70] = new ClothingUnlock(true, false, false, "Black Corger S. Thompson Aviators", "hat", "Hat008", "rare", 220, clothingTextures[70], clothingIcons[70]);
		clothingUnlocks[71] = new ClothingUnlock(true, false, false, "Blue Borkel", "hat", "Hat009", "uncommon", 200, clothingTextures[71], clothingIcons[71]);
		clothingUnlocks[72] = new ClothingUnlock(true, false, false, "Red Borkel", "hat", "Hat009", "uncommon", 200, clothingTextures[72], clothingIcons[72]);
		clothingUnlocks[73] = new ClothingUnlock(true, false, false, "Orange Borkel", "hat", "Hat009", "uncommon", 200, clothingTextures[73], clothingIcons[73]);
		clothingUnlocks[74] = new ClothingUnlock(true, false, false, "Yellow Borkel", "hat", "Hat009", "uncommon", 200, clothingTextures[74], clothingIcons[74]);
		clothingUnlocks[75] = new ClothingUnlock(true, false, false, "Green Borkel", "hat", "Hat009", "uncommon", 200, clothingTextures[75], clothingIcons[75]);
		clothingUnlocks[76] = new ClothingUnlock(true, false, false, "Purple Borkel", "hat", "Hat009", "uncommon", 200, clothingTextures[76], clothingIcons[76]);
		clothingUnlocks[77] = new ClothingUnlock(true, false, false, "Pink Borkel", "hat", "Hat009", "uncommon", 200, clothingTextures[77], clothingIcons[77]);
		clothingUnlocks[78] = new ClothingUnlock(true, false, false, "Black Borkel", "hat", "Hat009", "uncommon", 200, clothingTextures[78], clothingIcons[78]);
		//Outfits
		clothingUnlocks[79] = new ClothingUnlock(true, false, false, "Red Abercorgi Trunks", "outfit", "Outfit001", "common", 300, clothingTextures[79], clothingIcons[79]);
		clothingUnlocks[80] = new ClothingUnlock(true, false, false, "Orange Abercorgi Trunks", "outfit", "Outfit001", "common", 300, clothingTextures[80], clothingIcons[80]);
		clothingUnlocks[81] = new ClothingUnlock(true, false, false, "Yellow Abercorgi Trunks", "outfit", "Outfit001", "common", 300, clothingTextures[81], clothingIcons[81]);
		clothingUnlocks[82] = new ClothingUnlock(true, false, false, "Green Abercorgi Trunks", "outfit", "Outfit001", "common", 300, clothingTextures[82], clothingIcons[82]);
		clothingUnlocks[83] = new ClothingUnlock(true, false, false, "Blue Abercorgi Trunks", "outfit", "Outfit001", "common", 300, clothingTextures[83], clothingIcons[83]);
		clothingUnlocks[84] = new ClothingUnlock(true, false, false, "Purple Abercorgi Trunks", "outfit", "Outfit001", "common", 300, clothingTextures[84], clothingIcons[84]);
		clothingUnlocks[85] = new ClothingUnlock(true, false, false, "Pink Abercorgi Trunks", "outfit", "Outfit001", "common", 300, clothingTextures[85], clothingIcons[85]);
		clothingUnlocks[86] = new ClothingUnlock(true, false, false, "Black Abercorgi Trunks", "outfit", "Outfit001", "common", 300, clothingTextures[86], clothingIcons[86]);
		clothingUnlocks[87] = new ClothingUnlock(true, false, false, "White Abercorgi Trunks", "outfit", "Outfit001", "common", 300, clothingTextures[87], clothingIcons[87]);
		clothingUnlocks[88] = new ClothingUnlock(true, false, false, "Red Corgiwatch Bikini", "outfit", "Outfit002", "uncommon", 340, clothingTextures[88], clothingIcons[88]);
		clothingUnlocks[89] = new ClothingUnlock(true, false, false, "Orange Corgiwatch Bikini", "outfit", "Outfit002", "uncommon", 340, clothingTextures[89], clothingIcons[89]);
		clothingUnlocks[90] = new ClothingUnlock(true, false, false, "Yellow Corgiwatch Bikini", "outfit", "Outfit002", "uncommon", 340, clothingTextures[90], clothingIcons[90]);
		clothingUnlocks[91] = new ClothingUnlock(true, false, false, "Green Corgiwatch Bikini", "outfit", "Outfit002", "uncommon", 340, clothingTextures[91], clothingIcons[91]);
		clothingUnlocks[92] = new ClothingUnlock(true, false, false, "Blue Corgiwatch Bikini", "outfit", "Outfit002", "uncommon", 340, clothingTextures[92], clothingIcons[92]);
		clothingUnlocks[93] = new ClothingUnlock(true, false, false, "Purple Corgiwatch Bikini", "outfit", "Outfit002", "uncommon", 340, clothingTextures[93], clothingIcons[93]);
		clothingUnlocks[94] = new ClothingUnlock(true, false, false, "Pink Corgiwatch Bikini", "outfit", "Outfit002", "uncommon", 340, clothingTextures[94], clothingIcons[94]);
		clothingUnlocks[95] = new ClothingUnlock(true, false, false, "White Corgiwatch Bikini", "outfit", "Outfit002", "uncommon", 340, clothingTextures[95], clothingIcons[95]);
		clothingUnlocks[96] = new ClothingUnlock(true, false, false, "Black Corgiwatch Bikini", "outfit", "Outfit002", "uncommon", 340, clothingTextures[96], clothingIcons[96]);
		clothingUnlocks[97] = new ClothingUnlock(true, false, false, "Blue Beach Corg Outfit", "outfit", "Outfit003", "uncommon", 340, clothingTextures[97], clothingIcons[97]);
		clothingUnlocks[98] = new ClothingUnlock(true, false, false, "Red Beach Corg Outfit", "outfit", "Outfit003", "uncommon", 340, clothingTextures[98], clothingIcons[98]);
		clothingUnlocks[99] = new ClothingUnlock(true, false, false, "Orange Beach Corg Outfit", "outfit", "Outfit003", "uncommon", 340, clothingTextures[99], clothingIcons[99]);
		clothingUnlocks[100] = new ClothingUnlock(true, false, false, "Yellow Beach Corg Outfit", "outfit", "Outfit003", "uncommon", 340, clothingTextures[100], clothingIcons[100]);
		clothingUnlocks[101] = new ClothingUnlock(true, false, false, "Green Beach Corg Outfit", "outfit", "Outfit003", "uncommon", 340, clothingTextures[101], clothingIcons[101]);
		clothingUnlocks[102] = new ClothingUnlock(true, false, false, "Purple Beach Corg Outfit", "outfit", "Outfit003", "uncommon", 340, clothingTextures[102], clothingIcons[102]);
		clothingUnlocks[103] = new ClothingUnlock(true, false, false, "Pink Beach Corg Outfit", "outfit", "Outfit003", "uncommon", 340, clothingTextures[103], clothingIcons[103]);
		clothingUnlocks[104] = new ClothingUnlock(true, false, false, "White Beach Corg Outfit", "outfit", "Outfit003", "uncommon", 340, clothingTextures[104], clothingIcons[104]);
		clothingUnlocks[105] = new ClothingUnlock(true, false, false, "Black Beach Corg Outfit", "outfit", "Outfit003", "uncommon", 340, clothingTextures[105], clothingIcons[105]);
		clothingUnlocks[106] = new ClothingUnlock(true, false, false, "Blue Captain Corgosa Coat", "outfit", "Outfit004", "rare", 380, clothingTextures[106], clothingIcons[106]);
		clothingUnlocks[107] = new ClothingUnlock(true, false, false, "Red Captain Corgosa Coat", "outfit", "Outfit004", "rare", 380, clothingTextures[107], clothingIcons[107]);
		clothingUnlocks[108] = new ClothingUnlock(true, false, false, "Black Captain Corgosa Coat", "outfit", "Outfit004", "rare", 380, clothingTextures[108], clothingIcons[108]);
		clothingUnlocks[109] = new ClothingUnlock(true, false, false, "White Captain Corgosa Coat", "outfit", "Outfit004", "rare", 380, clothingTextures[109], clothingIcons[109]);
		clothingUnlocks[110] = new ClothingUnlock(true, false, false, "Purple Captain Corgosa Coat", "outfit", "Outfit004", "rare", 380, clothingTextures[110], clothingIcons[110]);
		clothingUnlocks[111] = new ClothingUnlock(true, false, false, "Ragnabark Green Armor", "outfit", "Outfit005", "rare", 380, clothingTextures[111], clothingIcons[111]);
		clothingUnlocks[112] = new ClothingUnlock(true, false, false, "Ragnabark Red Armor", "outfit", "Outfit005", "rare", 380, clothingTextures[112], clothingIcons[112]);
		clothingUnlocks[113] = new ClothingUnlock(true, false, false, "Ragnabark Yellow Armor", "outfit", "Outfit005", "rare", 380, clothingTextures[113], clothingIcons[113]);
		clothingUnlocks[114] = new ClothingUnlock(true, false, false, "Ragnabark Blue Armor", "outfit", "Outfit005", "rare", 380, clothingTextures[114], clothingIcons[114]);
		clothingUnlocks[115] = new ClothingUnlock(true, false, false, "Ragnabark Purple Armor", "outfit", "Outfit005", "rare", 380, clothingTextures[115], clothingIcons[115]);
		clothingUnlocks[116] = new ClothingUnlock(true, false, false, "Corgstrom Red Swimsuit", "outfit", "Outfit006", "common", 300, clothingTextures[116], clothingIcons[116]);
		clothingUnlocks[117] = new ClothingUnlock(true, false, false, "Corgstrom Orange Swimsuit", "outfit", "Outfit006", "common", 300, clothingTextures[117], clothingIcons[117]);
		clothingUnlocks[118] = new ClothingUnlock(true, false, false, "Corgstrom Yellow Swimsuit", "outfit", "Outfit006", "common", 300, clothingTextures[118], clothingIcons[118]);
		clothingUnlocks[119] = new ClothingUnlock(true, false, false, "Corgstrom Green Swimsuit", "outfit", "Outfit006", "common", 300, clothingTextures[119], clothingIcons[119]);
		clothingUnlocks[120] = new ClothingUnlock(true, false, false, "Corgstrom Blue Swimsuit", "outfit", "Outfit006", "common", 300, clothingTextures[120], clothingIcons[120]);
		clothingUnlocks[121] = new ClothingUnlock(true, false, false, "Corgstrom Purple Swimsuit", "outfit", "Outfit006", "common", 300, clothingTextures[121], clothingIcons[121]);
		clothingUnlocks[122] = new ClothingUnlock(true, false, false, "Corgstrom Pink Swimsuit", "outfit", "Outfit006", "common", 300, clothingTextures[122], clothingIcons[122]);
		clothingUnlocks[123] = new ClothingUnlock(true, false, false, "Corgstrom White Swimsuit", "outfit", "Outfit006", "common", 300, clothingTextures[123], clothingIcons[123]);
		clothingUnlocks[124] = new ClothingUnlock(true, false, false, "Corgstrom Black Swimsuit", "outfit", "Outfit006", "common", 300, clothingTextures[124], clothingIcons[124]);
		//Hidden clothes
		clothingUnlocks[125] = new ClothingUnlock(true, false, false, "Dracorgys Collar", "collar", "Collar007", "rare", 160, clothingTextures[125], clothingIcons[125]);
		clothingUnlocks[126] = new ClothingUnlock(true, false, false, "Barkle Sam Hat", "hat", "Hat010", "rare", 220, clothingTextures[126], clothingIcons[126]);
		clothingUnlocks[127] = new ClothingUnlock(true, false, false, "Dogron Mask", "hat", "Hat011", "rare", 220, clothingTextures[127], clothingIcons[127]);
		// These four entries are the only ones built with false as the first argument.
		clothingUnlocks[128] = new ClothingUnlock(false, false, false, "Dogar Mask", "hat", "Hat011", "rare", 220, clothingTextures[128], clothingIcons[128]);
		clothingUnlocks[129] = new ClothingUnlock(false, false, false, "Dogerian Mask", "hat", "Hat011", "rare", 220, clothingTextures[129], clothingIcons[129]);
		clothingUnlocks[130] = new ClothingUnlock(true, false, false, "Dogron Wings", "outfit", "Outfit007", "rare", 380, clothingTextures[130], clothingIcons[130]);
		clothingUnlocks[131] = new ClothingUnlock(false, false, false, "Dogar Wings", "outfit", "Outfit007", "rare", 380, clothingTextures[131], clothingIcons[131]);
		clothingUnlocks[132] = new ClothingUnlock(false, false, false, "Dogerian Wings", "outfit", "Outfit007", "rare", 380, clothingTextures[132], clothingIcons[132]);
	}
	public void wipe_save(){
		//wipe unlockables
		coinBuyTallyA = 0;
		// The tallies, tutorial flags, settings, timestamps and coin windows return to their Start
		// defaults.
		coinBuyTallyB = 0;
		coinBuyTallyC = 0;
		coinBuyTallyD = 0;
		handTutorialDone = false;
		levelTutorialDone = false;
		chestTutorialDone = false;
		shadowsOn = true;
		resolutionOn = true;
		lastAd = System.DateTime.MinValue;
		lastGift = System.DateTime.MinValue;
		lastScore = System.DateTime.MinValue;
		lastInGame = System.DateTime.MinValue;
		coinsGathered = 0;
		coinsScored = 0;
		// Rebuilding the catalogue drops every unlock; Save below then writes the cleared flags.
		init_unlock_data ();
		coinTotal = 0;
		// From states other than 0, this refresh plays the spend sounds for the coins removed.
		update_coin_total ();
		//wipe playable stuff
		scoreTotal = 0;
		highScoreTotal = 0;
		treatTotal = 0;
		ballTotal = 0;
		clockTotal = 0;
		//save game data
		Save();
		// Reloads the file just written, so the fields match the saved state before returning to
		// the menu.
		Load ();
		//return to menu
		menu_state_0();
	}
	//reundant but exists for "restore purchases" button
	public void restore_purchases(){
	}
	//toggle for shadows
	public void toggle_lights(){
		// The light follows on the next Update; the setting is written immediately.
		shadowsOn = !shadowsOn;
		Save ();
	}
	//toggle resolution
	public void toggle_resolution(){
		// Only the flag is flipped and saved; nothing here applies a resolution.
		resolutionOn = !resolutionOn;
		Save ();
	}
	//save game function
	public void Save(){
		// Each save rebuilds the whole file from the current fields.
		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create replaces any existing save.
		FileStream file = File.Create (Application.persistentDataPath + "/game.sav");
		SaveData data = new SaveData ();
		//pass in all relevant data
		data.coinBuyTallyA = coinBuyTallyA;
		data.coinBuyTallyB = coinBuyTallyB;
		data.coinBuyTallyC = coinBuyTallyC;
		data.coinBuyTallyD = coinBuyTallyD;
		data.handTutorialDone = handTutorialDone;
		data.levelTutorialDone = levelTutorialDone;
		data.chestTutorialDone = chestTutorialDone;
		data.shadowsOn = shadowsOn;
		data.resolutionOn = resolutionOn;
		data.lastAd = lastAd;
		data.lastGift = lastGift;
		data.lastScore = lastScore;
		data.lastInGame = lastInGame;
		data.adIncriment = adIncriment;
		data.coinsGathered = coinsGathered;
		data.coinsScored = coinsScored;
		// Save field names differ from the controller's: coins, high score and the three
		// consumables go into the save* fields, in the order Load reads them back.
		data.saveCoin = coinTotal;
		data.saveScore = highScoreTotal;
		data.saveTreat = treatTotal;
		data.saveBall = ballTotal;
		data.saveClock = clockTotal;
		// The fixed 133 must match clothingUnlocks.Length and stay within the rows of saveUnlocks.
		for (int i = 0; i < 133; i++) {
			// Column 0 holds the unlocked flag and column 1 the switched-on flag for each
			// catalogue index.
			data.saveUnlocks[i,0] = clothingUnlocks[i].unlocked;
			data.saveUnlocks[i,1] = clothingUnlocks[i].toggledOn;
		}
		// The object is written with BinaryFormatter; Load reads it back with the SaveDataBinder
		// restriction.
		bf.Serialize (file, data);
		file.Close ();
	}
	//load game function
	void Load(){
		// With no file, the defaults from Start stay and nothing is refreshed.
		if (File.Exists (Application.persistentDataPath + "/game.sav")) {
			BinaryFormatter bf = new BinaryFormatter ();
			// With the binder set, a file that contains any other type throws
			// SerializationException; it is refused, as a corrupt one is, and the defaults stay.
			bf.Binder = new SaveDataBinder ();
			// The file is opened only for reading here; the finally block closes it whether or not
			// deserialisation succeeds.
			FileStream file = File.Open (Application.persistentDataPath + "/game.sav", FileMode.Open);
			SaveData data;
			try {
				// A rejected or unreadable file throws before any field is assigned, so a refused
				// load leaves all current values as they were.
				data = (SaveData)bf.Deserialize (file);
			} catch (SerializationException) {
				return;
			} finally {
				file.Close ();
			}
			//distribute loaded data
			coinBuyTallyA = data.coinBuyTallyA;
			// Fields are copied back in the same order Save wrote them; adding a saved field needs
			// matching lines in both methods.
			coinBuyTallyB = data.coinBuyTallyB;
			coinBuyTallyC = data.coinBuyTallyC;
			coinBuyTallyD = data.coinBuyTallyD;
			handTutorialDone = data.handTutorialDone;
			levelTutorialDone = data.levelTutorialDone;
			chestTutorialDone = data.chestTutorialDone;
			shadowsOn = data.shadowsOn;
			resolutionOn = data.resolutionOn;
			lastAd = data.lastAd;
			lastGift = data.lastGift;
			lastScore = data.lastScore;
			lastInGame = data.lastInGame;
			adIncriment = data.adIncriment;
			coinsGathered = data.coinsGathered;
			coinsScored = data.coinsScored;
			coinTotal = data.saveCoin;
			highScoreTotal = data.saveScore;
			treatTotal = data.saveTreat;
			ballTotal = data.saveBall;
			clockTotal = data.saveClock;
			// Needs the loaded array to have at least 133 rows and clothingUnlocks to hold all 133
			// entries.
			for (int i = 0; i < 133; i++) {
				clothingUnlocks[i].unlocked = data.saveUnlocks[i,0];
				clothingUnlocks[i].toggledOn = data.saveUnlocks[i,1];
			}
			//update scores with loaded data
			update_coin_total ();
			// The UI targets are refreshed once all values are in place; during Start this is
			// silent because menuState is still 0.
			update_score_total ();
		}
	}
}
