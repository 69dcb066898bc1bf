/*
 * Each test drives the game through a Play, feeding it the host's commands or stepping
 * Engine.Frame directly, and checks the game's public fields plus private ones read by reflection
 * through Play.Field. Running is the common start: a new Play, 70 frames, an optional change to
 * the game, then a tap on StartButton. Waves then steps frames one at a time, clearing obstacles
 * before each frame and noting a new wave whenever the wave timer drops. Every test holds its Play
 * in a using, so its save folder is deleted when the test ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests {
	/// <summary>
	/// The wave order a first run is expected to take; its first entry is the wave already running
	/// when Waves starts counting.
	/// </summary>
	static readonly int[] tutorial = { 0, 14, 2, 5, 1, 3, 6, 15, 7, 8, 12 };

	/// <summary>
	/// beforeRun runs after the 70 intro frames and before the start tap, so whatever it sets on
	/// the game is already in place when the run begins.
	/// </summary>
	static Play Running(Action<GameController> beforeRun = null){
		Play play = new Play ();
		play.Do ("frames 70");
		beforeRun?.Invoke (play.game);
		play.Do ("tap StartButton", "frames 1");
		return play;
	}

	// Keeps the pack alive by taking the obstacles away as they spawn; the waves run on by distance.
	// Returns the wave running at the start and each wave begun since.
	static List<int> Waves(Play play, int frames, Func<bool> stop = null){
		// The list always begins with the wave current before any frame is stepped, so a result of
		// n entries holds n - 1 waves begun during the loop.
		List<int> waves = new List<int> { play.Field<int> (play.game, "currentWave") };
		int timer = play.Field<int> (play.game, "globalWaveTimer");
		// The stop test is checked before each frame, so the loop ends either after the given
		// number of frames or on the first check that returns true.
		for (int i = 0; i < frames && (stop == null || !stop ()); i++) {
			// Destroy only queues these obstacles, and the stub applies the queue at the end of a
			// frame, so the next Engine.Frame is what removes them.
			foreach (GameObject ob in UnityEngine.Object.FindObjectsOfType<GameObject> ().Where (o => o.tag == "Obstacle" || o.tag == "AttackObstacle")) {
				UnityEngine.Object.Destroy (ob);
			}
			Engine.Frame ();
			// A new wave is taken to have begun when the timer falls below its value from the
			// frame before; for example, 118 followed by 3 adds currentWave to the list, while 3
			// followed by 4 adds nothing.
			if (play.Field<int> (play.game, "globalWaveTimer") < timer) {
				waves.Add (play.Field<int> (play.game, "currentWave"));
			}
			timer = play.Field<int> (play.game, "globalWaveTimer");
		}
		return waves;
	}

	static CorgiController[] Corgis(){
		return UnityEngine.Object.FindObjectsOfType<CorgiController> ();
	}

	static Transform MainCamera(){
		return GameObject.FindWithTag ("MainCamera").transform;
	}

	[Fact]
	public void A_run_spawns_waves_ahead_follows_the_tutorial_and_rewinds_the_path(){
		using Play play = Running ();
		Assert.Equal (2, play.game.menuState);
		Assert.Empty (UnityEngine.Object.FindObjectsOfType<LeadCorgiController> ());
		Assert.Equal (5, UnityEngine.Object.FindObjectsOfType<SeagullController> ().Length);
		float cameraStart = MainCamera ().position.z;
		play.Do ("frames 20");
		GameObject palm = Engine.Find ("PalmTree(Clone)");
		Assert.InRange (palm.transform.position.z - cameraStart, 40f, 50f);
		Assert.Equal (6f, palm.transform.position.x);
		// Steps at most 3000 frames and stops once levelTutorialDone is set, so the list covers
		// the whole tutorial.
		List<int> waves = Waves (play, 3000, () => play.game.levelTutorialDone);
		// The trailing 0 is the wave begun after the last tutorial wave, before the stop check saw
		// levelTutorialDone.
		Assert.Equal (tutorial.Append (0), waves);
		float before = MainCamera ().position.z;
		// Runs until the camera's z falls below where it stood, which is the rewind of the path.
		Waves (play, 2000, () => MainCamera ().position.z < before);
		// The range is 1 wider than the two bounds on each side; with before at 500, the camera
		// must land between 11.32 and 30.32.
		Assert.InRange (MainCamera ().position.z, before - 487.68f - 1f, 517f - 487.68f + 1f);
		// Engine.exceptions must stay empty through the whole run.
		Assert.Empty (Engine.exceptions);
	}

	[Fact]
	public void Later_runs_ramp_easy_medium_hard_and_go_impossible_at_25_out(){
		using Play play = Running (g => g.levelTutorialDone = true);
		List<int> waves = new List<int> ();
		// The stop check sees more than 12 entries only after 12 waves have begun, so the list
		// holds the starting wave plus waves 1 to 12 of the run.
		waves = Waves (play, 5000, () => waves.Count > 12);
		int[] easy = { 0, 1, 3, 5, 8, 14 };
		int[] medium = { 2, 4, 5, 7, 15 };
		int[] hard = { 9, 10, 11, 16, 17 };
		// Skip(1) drops the starting wave: waves 1 to 5 must come from the easy set, 6 to 9 from
		// the medium set and 10 to 12 from the hard set.
		Assert.All (waves.Skip (1).Take (5), w => Assert.Contains (w, easy));
		Assert.All (waves.Skip (6).Take (4), w => Assert.Contains (w, medium));
		Assert.All (waves.Skip (10).Take (3), w => Assert.Contains (w, hard));
		// Marks the first 25 corgis that FindObjectsOfType returns as out.
		foreach (CorgiController corgi in Corgis ().Take (25)) {
			corgi.isDead = true;
		}
		int[] impossible = { 12, 13, 18, 19, 20, 21, 22, 23, 24 };
		List<int> after = new List<int> ();
		// More than 3 entries means three waves begun after the 25 went out; Skip(1) leaves out
		// the wave that was already running.
		after = Waves (play, 2000, () => after.Count > 3);
		Assert.All (after.Skip (1), w => Assert.Contains (w, impossible));
	}

	[Fact]
	public void Coins_stop_spawning_at_30_per_window_until_30_minutes_pass(){
		// Only some waves hold a coin, so the waves are made to come in one fixed order.
		UnityEngine.Random.InitState (1);
		using Play play = Running (g => { g.coinsGathered = 30; });
		// A lastInGame of now puts the 30 coins already gathered inside the current window, so no
		// coin may appear through the tutorial.
		play.game.lastInGame = DateTime.Now;
		Waves (play, 900, () => play.game.levelTutorialDone);
		Assert.Null (Engine.Find ("Coin(Clone)"));
		Assert.Equal (30, play.game.coinsGathered);
		// Moving lastInGame 31 minutes back means the next frame must reset coinsGathered to 0 and
		// let coins spawn again.
		play.game.lastInGame = DateTime.Now.AddMinutes (-31);
		play.Do ("frames 1");
		Assert.Equal (0, play.game.coinsGathered);
		Waves (play, 900, () => Engine.Find ("Coin(Clone)") != null);
		Assert.NotNull (Engine.Find ("Coin(Clone)"));
	}

	[Fact]
	public void Steering_moves_the_pack_to_either_side_within_its_limits(){
		using Play play = Running ();
		// Pointer x 0 is the left edge of the stub's 1080-wide screen; the pack must end up
		// between -5.85 and -4 on x.
		play.Do ("pointer 0 960");
		Waves (play, 150);
		Assert.All (Corgis (), c => Assert.InRange (c.transform.position.x, -5.85f, -4f));
		// Pointer x 1080 is the right edge, and the pack must then lie between 4 and 5.85.
		play.Do ("pointer 1080 960");
		Waves (play, 250);
		Assert.All (Corgis (), c => Assert.InRange (c.transform.position.x, 4f, 5.85f));
	}

	static Transform Front(){
		// The live corgi that is furthest along z; First throws if no corgi is alive.
		return Corgis ().Where (c => !c.isDead).OrderByDescending (c => c.transform.position.z).First ().transform;
	}

	static GameObject Ahead(GameObject prefab, Transform corgi, float y = 0.5f){
		// A copy of the prefab at the corgi's x, at height y, 0.3 ahead of it on z, keeping the
		// prefab's own rotation, so the pickup or obstacle is touched within a frame or two.
		return UnityEngine.Object.Instantiate (prefab, new Vector3 (corgi.position.x, y, corgi.position.z + 0.3f), prefab.transform.rotation);
	}

	[Fact]
	public void Pickups_give_a_coin_score_the_multiplier_and_raise_pop_ups(){
		using Play play = Running ();
		Ahead (play.game.gCheckCoin, Front ());
		play.Do ("frames 2");
		Assert.Equal (1, play.game.coinTotal);
		Assert.Equal (1, play.game.coinsGathered);
		GameObject coinPlus = Engine.Find ("CoinPlus(Clone)");
		float popY = coinPlus.transform.position.y;
		play.Do ("frames 5");
		// The coin pop-up must have risen over the 5 frames.
		Assert.True (coinPlus.transform.position.y > popY);
		play.game.multiplierTotal = 2;
		Ahead (play.game.gCheckRaceFlag1, Front ());
		play.Do ("frames 1");
		int touched = play.game.scoreTotal;
		// With the multiplier at 2, the flag must add an even score of at least 2.
		Assert.True (touched >= 2 && touched % 2 == 0);
		Assert.NotNull (Engine.Find ("ScorePlus(Clone)"));
		play.Do ("frames 30");
		// After 30 more frames the multiplier must have run back down to 0, and a second flag must
		// still add to the score.
		Assert.Equal (0, play.game.multiplierTotal);
		Ahead (play.game.gCheckRaceFlag1, Front ());
		play.Do ("frames 2");
		Assert.True (play.game.scoreTotal > touched);
	}

	[Fact]
	public void Balls_raise_the_multiplier_to_at_most_3(){
		using Play play = Running ();
		int[] seen = new int[4];
		for (int i = 0; i < 4; i++) {
			Ahead (play.game.gCheckBeachBall, Front ());
			play.Do ("frames 2");
			seen[i] = play.game.multiplierTotal;
		}
		// Four balls in a row give 1, 2, 3 and then 3 again, since the multiplier stops at 3.
		Assert.Equal (new [] { 1, 2, 3, 3 }, seen);
		Assert.NotNull (Engine.Find ("MultiplierPlus(Clone)"));
	}

	[Fact]
	public void An_obstacle_stops_a_corgi_until_it_falls_out_a_dolphin_knocks_it_out_at_once(){
		using Play play = Running ();
		CorgiController attacked = Front ().GetComponent<CorgiController> ();
		GameObject dolphin = Ahead (play.game.gAttackObstacleDolphin, attacked.transform, 0f);
		play.Do ("frames 2");
		// A dolphin knocks the corgi out within 2 frames.
		Assert.True (attacked.isDead);
		UnityEngine.Object.Destroy (dolphin);
		// Once the dolphin is gone, Front skips the corgi that is out and picks another live one
		// for the crate.
		play.Do ("frames 1");
		CorgiController hit = Front ().GetComponent<CorgiController> ();
		GameObject crate = Ahead (play.game.gObstacleCrate, hit.transform, 0f);
		play.Do ("frames 2");
		Assert.False (hit.isDead);
		// A crate does not knock the corgi out at once; it only sets the private canDie flag.
		Assert.True (play.Field<bool> (hit, "canDie"));
		float stuck = hit.transform.position.z;
		play.Do ("frames 1");
		// One frame later the stopped corgi's z must still match to 2 decimal places.
		Assert.Equal (stuck, hit.transform.position.z, 2);
		play.Do ("frames 150");
		// After 150 frames held by the crate, the corgi is out.
		Assert.True (hit.isDead);
		// Knocked out, nothing drives it: once the crate is gone it stays where it was stopped.
		UnityEngine.Object.Destroy (crate);
		play.Do ("frames 50");
		Assert.Equal (stuck, hit.transform.position.z, 2);
	}

	[Fact]
	public void All_40_out_ends_the_run_keeps_the_high_score_and_saves(){
		using Play play = Running ();
		play.game.scoreTotal = 12;
		foreach (CorgiController corgi in Corgis ()) {
			corgi.isDead = true;
		}
		play.Do ("frames 2");
		Assert.Equal (3, play.game.menuState);
		Assert.Equal (12, play.game.highScoreTotal);
		// The end of the run must write game.sav into this Play's own save folder.
		Assert.True (File.Exists (Path.Combine (play.saveFolder, "game.sav")));
		// Start builds the game again over the same folder, so the high score of 12 has to come
		// back from the save file.
		play.Start ();
		play.Do ("frames 2");
		Assert.Equal (12, play.game.highScoreTotal);
	}

	[Fact]
	public void Start_items_are_used_up_and_change_the_run(){
		using Play play = new Play ();
		// With no treats, tapping TreatButton must leave the game in menu state 1 instead of
		// starting a run; one of each item is then given.
		play.Do ("frames 70", "tap TreatButton");
		Assert.Equal (1, play.game.menuState);
		play.game.treatTotal = 1;
		play.game.ballTotal = 1;
		play.game.clockTotal = 1;
		play.Do ("tap TreatButton", "frames 60");
		Assert.Equal (2, play.game.menuState);
		Assert.Equal (0, play.game.treatTotal);
		Assert.True (play.game.treatActive);
		// A treat must set reelLimit to 20 on the first corgi found.
		Assert.Equal (20, play.Field<int> (Corgis ()[0], "reelLimit"));
		// menu_state_1 is called directly to return to the menu, so that each next item can be
		// tapped to start a new run.
		play.game.menu_state_1 ();
		play.Do ("frames 2", "tap BallButton", "frames 1");
		Assert.Equal (0, play.game.ballTotal);
		Ahead (play.game.gCheckVolleyBall, Front ());
		play.Do ("frames 2");
		// With the ball item active, one volleyball must bring the multiplier to 3.
		Assert.Equal (3, play.game.multiplierTotal);
		play.game.menu_state_1 ();
		play.Do ("frames 2", "tap ClockButton", "frames 1");
		Assert.Equal (0, play.game.clockTotal);
		GameObject crate = Ahead (play.game.gObstacleCrate, Front ());
		play.Do ("frames 1");
		// With the clock item active, a new crate must be spawned at half scale, 0.5 on x.
		Assert.Equal (0.5f, crate.transform.localScale.x);
	}
}
