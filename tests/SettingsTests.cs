/*
 * Drives the game with scripted taps, pointer moves, focus changes and frames, then checks the
 * settings menu, pause and focus handling, saving and wiping progress, the menu camera, and the
 * sliding panels and counters. Each test builds its own Play and disposes it at the end.
 * play.Saved() reads the save file back, so most checks cover both memory and disk. Menus are
 * reached either through GameOver or by waiting 70 frames and tapping Start, and later steps
 * depend on the menu state that earlier taps left behind.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests {
	/// <summary>
	/// Returns the anchored UI position, so layout checks compare against fixed canvas coordinates
	/// rather than world space.
	/// </summary>
	static Vector2 Place(string name){
		return Engine.Find (name).GetComponent<RectTransform> ().anchoredPosition;
	}

	[Fact]
	public void Settings_toggle_lights_and_resolution_and_slow_play_drops_shadows(){
		using Play play = new Play ();
		// Tapping Settings from the game-over screen is expected to leave the menu in state 7, the
		// same state the credits test depends on.
		play.GameOver (0);
		play.Do ("tap SettingsButton", "frames 30");
		Assert.Equal (7, play.game.menuState);
		play.Do ("tap ToggleLightsButton", "frames 1");
		Assert.Equal (LightShadows.None, play.game.gLight.shadows);
		// Three toggles in all still end with shadows off, so each tap flips the setting rather
		// than cycling through more values.
		play.Do ("tap ToggleLightsButton", "tap ToggleLightsButton", "tap ToggleResButton", "frames 1");
		Assert.Equal (LightShadows.None, play.game.gLight.shadows);
		// Both flags read back false from the file, so each toggle reaches the save.
		GameController saved = play.Saved ();
		Assert.False (saved.shadowsOn);
		Assert.False (saved.resolutionOn);
		// Shadows are turned back on directly so that the run starts with hard shadows and the
		// later automatic drop can be seen.
		play.game.toggle_lights ();
		play.Do ("frames 70", "tap StartButton", "frames 40");
		Assert.Equal (LightShadows.Hard, play.game.gLight.shadows);
		// Thirty frames of 0.06 s each, about 17 frames per second, are expected to make the game
		// switch shadows off by itself and clear shadowsOn as well.
		for (int i = 0; i < 30; i++) {
			Engine.Frame (0.06f);
		}
		Assert.False (play.game.shadowsOn);
		Assert.Equal (LightShadows.None, play.game.gLight.shadows);
	}

	[Fact]
	public void Pointer_in_and_out_of_the_credits_21_times_wipes_the_save(){
		using Play play = new Play ();
		// A high score of 40 and 300 coins make the wipe show up as zeros.
		play.GameOver (40);
		play.game.coinTotal = 300;
		play.Do ("tap SettingsButton", "frames 30");
		Vector3 credits = Engine.Find ("Credits").transform.position;
		// The state check at the top of each round shows the menu stays at 7 through 20 rounds of
		// entering and leaving the credits, so the 21st round is the one that drops to state 0.
		for (int i = 0; i < 21; i++) {
			Assert.Equal (7, play.game.menuState);
			play.Do ("pointer " + credits.x + " " + credits.y, "frames 1", "pointer 900 300", "frames 1");
		}
		Assert.Equal (0, play.game.menuState);
		// Totals are read after two more frames, and the saved high score is checked as well as
		// the one in memory.
		play.Do ("frames 2");
		Assert.Equal (0, play.game.coinTotal);
		Assert.Equal (0, play.game.highScoreTotal);
		Assert.Equal (0, play.Saved ().highScoreTotal);
	}

	[Fact]
	public void Wipe_save_resets_progress_in_memory_and_on_file(){
		using Play play = new Play ();
		play.Do ("frames 1");
		GameController game = play.game;
		// Every field the wipe should reset is first set away from its reset value.
		game.coinTotal = 500;
		game.highScoreTotal = 90;
		game.scoreTotal = 90;
		game.treatTotal = game.ballTotal = game.clockTotal = 2;
		game.coinBuyTallyA = 1;
		game.levelTutorialDone = game.handTutorialDone = game.chestTutorialDone = true;
		game.shadowsOn = game.resolutionOn = false;
		game.lastGift = DateTime.Now;
		// With 500 coins this buys item 0, which costs 120 (see the saved-progress test), so the
		// test can check that the wipe locks it again.
		game.buy_item (0);
		game.wipe_save ();
		play.Do ("frames 1");
		// The same checks run on the live controller and on the file read back, so a wipe that is
		// not saved fails here.
		foreach (GameController g in new [] { game, play.Saved () }) {
			Assert.Equal (new [] { 0, 0, 0, 0, 0, 0 }, new [] { g.coinTotal, g.highScoreTotal, g.treatTotal, g.ballTotal, g.clockTotal, g.coinBuyTallyA });
			Assert.False (g.levelTutorialDone || g.handTutorialDone || g.chestTutorialDone);
			Assert.True (g.shadowsOn && g.resolutionOn);
			Assert.Equal (DateTime.MinValue, g.lastGift);
			Assert.False (g.clothingUnlocks[0].unlocked);
			// After the wipe, item 20 is still unlocked.
			Assert.True (g.clothingUnlocks[20].unlocked);
		}
		// Checked only in memory.
		Assert.Equal (-1, game.lastUnlock);
	}

	[Fact]
	public void Pause_button_stops_time_and_sound_and_dims_then_resumes(){
		using Play play = new Play ();
		play.Do ("frames 70", "tap StartButton", "frames 30");
		// After 30 frames of play the pause button is expected at (0, -55) before it is tapped.
		Assert.Equal (new Vector2 (0f, -55f), Place ("PauseButton"));
		// The camera z is recorded so the later check shows that pausing leaves the camera where
		// it was.
		float z = GameObject.FindWithTag ("MainCamera").transform.position.z;
		play.Do ("tap PauseButton", "frames 10");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (play.game.audioSourceComponent.paused);
		Assert.Equal (1f, Engine.Find ("BackgroundDimmer").GetComponent<Image> ().targetAlpha);
		Assert.Equal (z, GameObject.FindWithTag ("MainCamera").transform.position.z);
		// A second tap undoes all three effects: time, audio and dimmer.
		play.Do ("tap PauseButton", "frames 1");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (play.game.audioSourceComponent.paused);
		Assert.Equal (0f, Engine.Find ("BackgroundDimmer").GetComponent<Image> ().targetAlpha);
	}

	[Fact]
	public void Focus_pauses_and_its_return_resumes_menus_only(){
		using Play play = new Play ();
		// In the menus, losing focus stops time and regaining it restarts time. A repeated
		// focus-on changes nothing.
		play.Do ("frames 70", "focus off");
		Assert.Equal (0f, Time.timeScale);
		play.Do ("focus on");
		Assert.Equal (1f, Time.timeScale);
		play.Do ("focus on");
		Assert.Equal (1f, Time.timeScale);
		// Once a run has started, regaining focus leaves time stopped.
		play.Do ("tap StartButton", "frames 1", "focus off", "focus on");
		Assert.Equal (0f, Time.timeScale);
		// With time forced to 0.5 while paused, pause_toggle is expected to resume at exactly 1
		// and not keep the forced value.
		Time.timeScale = 0.5f;
		play.game.pause_toggle ();
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void Saved_progress_comes_back_on_a_new_start(){
		using Play play = new Play ();
		play.Do ("frames 1");
		GameController game = play.game;
		game.coinTotal = 640;
		game.highScoreTotal = 75;
		game.clockTotal = 3;
		game.levelTutorialDone = true;
		game.adIncriment = 3;
		DateTime gift = new DateTime (2026, 12, 1, 10, 30, 0);
		game.lastGift = gift;
		// Buying item 0 takes 640 coins to the saved 520, which shows that item 0 costs 120.
		game.buy_item (0);
		GameController saved = play.Saved ();
		// adIncriment and clockTotal are expected to persist along with coins and high score.
		Assert.Equal (new [] { 520, 75, 3, 3 }, new [] { saved.coinTotal, saved.highScoreTotal, saved.clockTotal, saved.adIncriment });
		Assert.True (saved.levelTutorialDone);
		// lastGift must come back from the save unchanged.
		Assert.Equal (gift, saved.lastGift);
		Assert.True (saved.clothingUnlocks[0].unlocked && saved.clothingUnlocks[0].toggledOn);
		Assert.Empty (Engine.exceptions);
	}

	[Serializable]
	class Intruder {
		public int coins = 99999;
	}

	[Fact]
	public void A_save_file_holding_another_type_is_refused_and_the_game_goes_on_and_saves(){
		using Play play = new Play ();
		// game.sav is overwritten before the first frame loads it.
		using (FileStream file = File.Create (Path.Combine (play.saveFolder, "game.sav"))) {
#pragma warning disable SYSLIB0011
			new BinaryFormatter ().Serialize (file, new Intruder ());
#pragma warning restore SYSLIB0011
		}
		play.Do ("frames 1");
		Assert.Empty (Engine.exceptions);
		// The refused file leaves the default of 0 coins, and all 129 shop rows are still built.
		Assert.Equal (0, play.game.coinTotal);
		Assert.Equal (129, UnityEngine.Object.FindObjectsOfType<UIBuyItemButtonController> ().Length);
		// A later save must still write over the refused file.
		play.game.toggle_lights ();
		Assert.False (play.Saved ().shadowsOn);
		// SaveDataBinder is looked up by name in the game assembly through reflection and created
		// as a SerializationBinder. It must throw for String and map DateTime from mscorlib to the
		// real type.
		SerializationBinder binder = (SerializationBinder)Activator.CreateInstance (typeof(GameController).Assembly.GetType ("SaveDataBinder"));
		Assert.Throws<SerializationException> (() => binder.BindToType ("Game", "System.String"));
		Assert.Equal (typeof(DateTime), binder.BindToType ("mscorlib", typeof(DateTime).FullName));
	}

	[Fact]
	public void Menu_camera_slides_with_a_held_moving_pointer_and_snaps_near_its_target(){
		using Play play = new Play ();
		// The store menu is opened and the pointer is parked at x 500, so the next press starts
		// there.
		play.Do ("frames 70", "tap StoreButton", "pointer 500 500", "frames 1");
		Transform rig = GameObject.FindWithTag ("MainCameraParent").transform;
		Assert.Equal (0f, rig.position.x);
		play.Do ("press", "pointer 800 500", "frames 1");
		// A 300-pixel drag moves the rig 50 units, which is 6 pixels per unit.
		Assert.Equal (50f, rig.position.x, 3);
		// Pointer moves without a press leave the rig where it is.
		play.Do ("release", "pointer 600 500", "frames 1", "pointer 800 500", "frames 1");
		Assert.Equal (50f, rig.position.x, 3);
		// Pressed at 800 and moved to 530 is -270 pixels, or -45 units, which leaves x at 5.
		play.Do ("press", "pointer 530 500", "frames 1");
		Assert.Equal (5f, rig.position.x, 3);
		// At 528 the rig would be near 4.67, but it is expected at exactly 0, so it snaps once
		// close to its target.
		play.Do ("pointer 528 500", "frames 1");
		Assert.Equal (0f, rig.position.x);
		// After menu_state_1, a held drag no longer moves the rig.
		play.game.menu_state_1 ();
		play.Do ("pointer 800 500", "frames 1");
		Assert.Equal (0f, rig.position.x);
		Engine.Find ("CameraRig").GetComponent<CameraControl> ().renderTextureRefocus ();
		// Worked value: s = 1920/1080 ≈ 1.778 and s⁴ ≈ 9.99, so y ≈ -5000 - (1 - 9.99) × 1000 ≈
		// 3989, checked to two decimals.
		float s = 1920f / 1080f;
		Assert.Equal (-5000f - (1f - s * s * s * s) * 1000f, rig.position.y, 2);
	}

	[Fact]
	public void Panels_slide_to_their_places_and_counters_tick_toward_their_totals(){
		using Play play = new Play ();
		// Game over at 12 puts Restart at (110, 110) and shows 12 as both the score and the high
		// score.
		play.GameOver (12);
		Assert.Equal (new Vector2 (110f, 110f), Place ("RestartButton"));
		Assert.Equal ("High Score\n12", Engine.Find ("HighScore").GetComponent<Text> ().text);
		Assert.Equal ("12", Engine.Find ("ScoreText").GetComponent<Text> ().text);
		play.game.coinTotal = 100;
		play.game.update_coin_total ();
		// The coin text counts up: 58 after 10 frames and 100 after 60 more, so the display trails
		// the total.
		play.Do ("frames 10");
		Assert.Equal ("58", Engine.Find ("CoinText").GetComponent<Text> ().text);
		play.Do ("frames 60");
		Assert.Equal ("100", Engine.Find ("CoinText").GetComponent<Text> ().text);
		// Opening settings leaves the restart button where it was.
		play.Do ("tap SettingsButton", "frames 30");
		Assert.Equal (new Vector2 (110f, 110f), Place ("RestartButton"));
		play.Do ("tap RestartButton", "frames 30", "tap StoreButton", "frames 5", "tap GoldStoreButton", "frames 30");
		Assert.Equal (new Vector2 (-190f, 200f), Place ("40GoldButton"));
		Assert.Equal (new Vector2 (190f, -200f), Place ("840GoldButton"));
		Assert.Equal (new Vector2 (220f, -220f), Place ("SettingsButton"));
		play.game.multiplierTotal = 3;
		play.game.update_multiplier_total ();
		play.Do ("frames 4");
		Assert.Equal ("3x Corgiplier", Engine.Find ("MultiplierText").GetComponent<Text> ().text);
		// With both timers just reset, the clock reads 14 minutes and some seconds. With the
		// values in the countdown test it reads 4 minutes. Both cases fit the clock showing the
		// sooner of the ad and gift waits.
		play.game.lastAd = play.game.currentSystemTime;
		play.game.lastGift = play.game.currentSystemTime;
		play.game.menu_state_3 ();
		play.Do ("frames 30");
		Assert.Equal (new Vector2 (250f, 575f), Place ("Countdown"));
		Assert.StartsWith ("00:14:", play.Text ("Countdown", "Clock"));
	}
}
