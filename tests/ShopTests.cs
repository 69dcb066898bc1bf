/*
 * Checks each way of earning and spending coins: the points bonus, free gift, rewarded ad, coin
 * packs, item shop, chest and loot rolls, random clothing picks and countdown text. Two tests set
 * the static Advertisement.result or UnityPurchasing.approvePurchases and restore them in finally
 * blocks, because statics outlive each test's Play. The loot tests seed UnityEngine.Random so that
 * give_loot's roll lands in a chosen band. Prices used elsewhere, such as 120 for item 0 and 100
 * for a chest or loot, come from coin totals before and after a purchase.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests {
	[Fact]
	public void Points_bonus_turns_the_score_into_coins_once_then_waits_past_100(){
		using Play play = new Play ();
		play.GameOver (60);
		// Only the first tap pays. The second is expected to report nothing to tap. A score of 60
		// becomes 2 coins and the score is reset to 0.
		Assert.Contains ("nothing to tap", play.Do ("tap PointsButton", "tap PointsButton"));
		Assert.Equal (2, play.game.coinTotal);
		Assert.Equal (0, play.game.scoreTotal);
		Assert.Equal ("+2", play.Text ("PointsButton", "CoinPlusText"));
		Assert.Equal (2, play.Saved ().coinTotal);
		// With coinsScored at 99, one more bonus reaches 100. After that the button shows a wait
		// of just under 30 minutes and refuses taps.
		play.game.coinsScored = 99;
		play.GameOver (10);
		play.Do ("tap PointsButton", "tap RestartButton", "frames 2");
		Assert.Equal (100, play.game.coinsScored);
		play.game.menu_state_3 ();
		play.Do ("frames 2");
		Assert.StartsWith ("More bonus in 00:29:5", play.Text ("PointsButton", "CoinPlusText"));
		Assert.Contains ("nothing to tap", play.Do ("tap PointsButton"));
	}

	[Fact]
	public void Free_gift_tops_up_to_100_or_gives_10_then_waits_30_minutes(){
		using Play play = new Play ();
		play.GameOver (0);
		play.game.coinTotal = 30;
		// With 30 coins the gift tops up to 100, which shows as +70.
		play.Do ("tap FreeButton");
		Assert.Equal (100, play.game.coinTotal);
		Assert.Equal ("+70", play.Text ("FreeButton", "CoinPlusText"));
		Assert.Equal (100, play.Saved ().coinTotal);
		// Clearing lastGift makes the gift available again. With 100 coins and item 0 unlocked it
		// adds 10, taking the total to 110.
		play.game.lastGift = DateTime.MinValue;
		play.game.clothingUnlocks[0].unlocked = true;
		play.GameOver (0);
		play.Do ("tap FreeButton", "tap RestartButton", "frames 2");
		Assert.Equal (110, play.game.coinTotal);
		play.game.menu_state_3 ();
		play.Do ("frames 2");
		Assert.StartsWith ("Free gift in 00:29:5", play.Text ("FreeButton", "CoinPlusText"));
	}

	[Fact]
	public void Rewarded_ad_pauses_pays_30_when_finished_on_the_next_frame_and_lengthens_the_wait(){
		using Play play = new Play ();
		play.GameOver (0);
		// The first tap starts the ad and stops time without paying. Coins and normal time appear
		// only after a second tap and one frame.
		play.Do ("tap AdButton");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0, play.game.coinTotal);
		play.Do ("tap AdButton", "frames 1");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (30, play.game.coinTotal);
		Assert.Equal ("+30", play.Text ("AdButton", "CoinPlusText"));
		// adIncriment moves to 2, and the next wait shows just under 30 minutes.
		Assert.Equal (2, play.game.adIncriment);
		Assert.Equal (30, play.Saved ().coinTotal);
		play.GameOver (0);
		Assert.StartsWith ("Watch again in 00:29:5", play.Text ("AdButton", "CoinPlusText"));
		int[] turns = new int[3];
		// Each round clears lastAd so the ad can be shown again. The recorded values 3, 1, 2 show
		// adIncriment wrapping after 3.
		for (int i = 0; i < 3; i++) {
			play.game.lastAd = DateTime.MinValue;
			play.Do ("tap RestartButton", "frames 2");
			play.game.menu_state_3 ();
			play.Do ("frames 30", "tap AdButton", "frames 1");
			turns[i] = play.game.adIncriment;
		}
		Assert.Equal (new [] { 3, 1, 2 }, turns);
		int coins = play.game.coinTotal;
		play.game.lastAd = DateTime.MinValue;
		play.Do ("tap RestartButton", "frames 2");
		play.game.menu_state_3 ();
		// A skipped ad restarts time but pays nothing, keeps adIncriment at 2 and leaves lastAd
		// cleared. The finally block restores Finished for other tests.
		Advertisement.result = ShowResult.Skipped;
		try {
			play.Do ("frames 30", "tap AdButton", "frames 1");
		} finally {
			Advertisement.result = ShowResult.Finished;
		}
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (new [] { coins, 2 }, new [] { play.game.coinTotal, play.game.adIncriment });
		Assert.Equal (DateTime.MinValue, play.game.lastAd);
	}

	[Fact]
	public void Item_shop_buys_an_affordable_item_then_toggles_it(){
		using Play play = new Play ();
		play.Do ("frames 70");
		play.game.coinTotal = 500;
		play.Do ("tap StoreButton", "frames 5", "tap ItemStoreButton", "frames 5");
		Assert.Equal (6, play.game.menuState);
		// The row shows a price of 380, so buying from 500 leaves 120.
		Assert.Equal ("380", Host.find ("Dogron Wings").transform.Find ("CoinText").GetComponent<UnityEngine.UI.Text> ().text);
		// Tapping an affordable row opens confirm state 9 with the item's name.
		play.Do ("tap Dogron Wings", "frames 30");
		Assert.Equal (9, play.game.menuState);
		Assert.Equal ("Dogron Wings", play.Text ("ItemButtonShell", "ButtonText"));
		play.Do ("tap ConfirmButton", "frames 40");
		Assert.Equal (120, play.game.coinTotal);
		Assert.True (play.game.clothingUnlocks[130].unlocked && play.game.clothingUnlocks[130].toggledOn);
		Assert.Equal ("Dogron Wings Unlocked!", Engine.Find ("BoughtItem").GetComponent<UnityEngine.UI.Text> ().text);
		// Tapping an owned row toggles it instead of buying. It was on after purchase, so it reads
		// Off and then On.
		play.Do ("tap RestartButton", "frames 5", "tap StoreButton", "frames 5", "tap ItemStoreButton", "frames 2", "tap Dogron Wings", "frames 1");
		Assert.Equal ("Toggled: Off", Host.find ("Dogron Wings").transform.Find ("ToggleText").GetComponent<UnityEngine.UI.Text> ().text);
		play.Do ("tap Dogron Wings", "frames 1");
		Assert.Equal ("Toggled: On", Host.find ("Dogron Wings").transform.Find ("ToggleText").GetComponent<UnityEngine.UI.Text> ().text);
		// With 120 coins left, tapping this row keeps the shop in state 6, and the row shows the
		// darkButton sprite.
		play.Do ("tap Corgstrom Black Swimsuit");
		Assert.Equal (6, play.game.menuState);
		Assert.Equal ("darkButton", Host.find ("Corgstrom Black Swimsuit").GetComponent<UnityEngine.UI.Image> ().sprite.name);
	}

	[Fact]
	public void A_drag_scrolls_the_list_and_rows_take_no_taps_while_it_moves_fast(){
		using Play play = new Play ();
		play.Do ("frames 70");
		play.game.coinTotal = 500;
		play.Do ("tap StoreButton", "frames 5", "tap ItemStoreButton", "frames 5");
		Transform row = Host.find ("Dogron Wings").transform;
		float y = row.position.y;
		// A drag of -10 moves the row 10 units down.
		play.Do ("drag Dogron Wings -10");
		Assert.Equal (y - 10f, row.position.y, 2);
		// A tap one frame after the drag is ignored and the shop stays in state 6. The same tap 60
		// frames later opens state 9.
		play.Do ("frames 1", "tap Dogron Wings");
		Assert.Equal (6, play.game.menuState);
		play.Do ("frames 60", "tap Dogron Wings");
		Assert.Equal (9, play.game.menuState);
	}

	[Fact]
	public void Chest_needs_100_coins_gives_noobie_fur_first_and_returns_to_the_intro(){
		using Play play = new Play ();
		play.Do ("frames 70");
		play.game.coinTotal = 50;
		// With 50 coins the tap leaves the menu in state 1 and asks for 50 more, so a chest costs
		// 100.
		play.Do ("frames 1", "tap ChestButton");
		Assert.Equal (1, play.game.menuState);
		Assert.Equal ("Need 50 More Coins!", play.Text ("ChestButton", "SmallChestText"));
		play.game.coinTotal = 250;
		// The first chest takes 250 down to 150 and gives item 19.
		play.Do ("tap ChestButton", "frames 30", "tap BigChest", "frames 60");
		Assert.Equal (150, play.game.coinTotal);
		Assert.Equal (19, play.game.lastUnlock);
		Assert.True (play.game.clothingUnlocks[19].unlocked);
		Assert.Equal ("openedChestBlue", Engine.Find ("BigChest").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Assert.Equal ("Noobie Fur Unlocked!", Engine.Find ("ChestItem").GetComponent<UnityEngine.UI.Text> ().text);
		// Tapping the opened chest returns to state 0.
		play.Do ("tap BigChest");
		Assert.Equal (0, play.game.menuState);
		// The second chest also costs 100 and gives something other than item 19.
		play.Do ("frames 62", "tap ChestButton", "frames 30", "tap BigChest", "frames 60");
		Assert.Equal (50, play.game.coinTotal);
		Assert.NotEqual (19, play.game.lastUnlock);
	}

	[Fact]
	public void Coin_packs_are_refused_unpaid_and_counted_when_the_store_approves(){
		using Play play = new Play ();
		play.Do ("frames 70", "tap StoreButton", "frames 5", "tap GoldStoreButton", "frames 10");
		Assert.Equal (5, play.game.menuState);
		// Without approval, no pack adds coins or tallies.
		play.Do ("tap 40GoldButton", "tap 80GoldButton", "tap 180GoldButton", "tap 840GoldButton");
		Assert.Equal (0, play.game.coinTotal);
		Assert.Equal (0, play.game.coinBuyTallyA + play.game.coinBuyTallyB + play.game.coinBuyTallyC + play.game.coinBuyTallyD);
		// Approval is turned off again in finally so other tests keep refusing purchases.
		UnityPurchasing.approvePurchases = true;
		try {
			play.Do ("tap 40GoldButton", "tap 80GoldButton", "tap 180GoldButton", "tap 840GoldButton", "tap 840GoldButton");
		} finally {
			UnityPurchasing.approvePurchases = false;
		}
		// Two 840 packs count twice: 120 + 280 + 620 + 2 × 1980 = 4980, with tally D at 2.
		Assert.Equal (120 + 280 + 620 + 1980 * 2, play.game.coinTotal);
		GameController saved = play.Saved ();
		Assert.Equal (new [] { 1, 1, 1, 2 }, new [] { saved.coinBuyTallyA, saved.coinBuyTallyB, saved.coinBuyTallyC, saved.coinBuyTallyD });
		Assert.Equal (4980, saved.coinTotal);
	}

	// Seeds whose first roll of 0..999 falls in each band of give_loot.
	static int SeedRolling(int low, int high){
		// Seeds are tried from 0 upward. Bands are half-open, so 900..1000 covers rolls 900 to
		// 999.
		for (int seed = 0; ; seed++) {
			UnityEngine.Random.InitState (seed);
			int roll = UnityEngine.Random.Range (0, 1000);
			if (roll >= low && roll < high) {
				return seed;
			}
		}
	}

	[Fact]
	public void Loot_follows_its_roll_and_an_owned_item_turns_into_a_consumable(){
		using Play play = new Play ();
		play.Do ("frames 1");
		GameController game = play.game;
		game.chestTutorialDone = true;
		(int low, int high, string rarity)[] bands = { (100, 600, "common"), (600, 900, "uncommon"), (900, 1000, "rare") };
		foreach ((int low, int high, string rarity) in bands) {
			game.coinTotal = 100;
			// Reseeding makes give_loot's roll repeat the roll found for the band.
			UnityEngine.Random.InitState (SeedRolling (low, high));
			game.give_loot ();
			Assert.Equal (0, game.coinTotal);
			Assert.Equal (rarity, game.clothingUnlocks[game.lastUnlock].rarity);
			Assert.True (game.clothingUnlocks[game.lastUnlock].unlocked);
		}
		game.coinTotal = 100;
		// A roll below 100 gives one consumable and sets lastUnlock between -4 and -2.
		UnityEngine.Random.InitState (SeedRolling (0, 100));
		game.give_loot ();
		Assert.Equal (1, game.treatTotal + game.ballTotal + game.clockTotal);
		Assert.InRange (game.lastUnlock, -4, -2);
		// With every rare owned, a rare roll also turns into a consumable, bringing the count to
		// two.
		foreach (ClothingUnlock item in game.clothingUnlocks.Where (c => c.rarity == "rare")) {
			item.unlocked = true;
		}
		game.coinTotal = 100;
		UnityEngine.Random.InitState (SeedRolling (900, 1000));
		game.give_loot ();
		Assert.Equal (2, game.treatTotal + game.ballTotal + game.clockTotal);
		// With 99 coins, give_loot changes nothing.
		game.coinTotal = 99;
		game.give_loot ();
		Assert.Equal (99, game.coinTotal);
	}

	[Fact]
	public void Random_picks_fall_back_to_the_default_and_spread_over_several_matches(){
		using Play play = new Play ();
		play.Do ("frames 1");
		GameController game = play.game;
		// When nothing matches, both searches fall back to item 20.
		Assert.Equal (20, play.Call (game, "find_random_of_type", "hat"));
		Assert.Equal (20, play.Call (game, "find_random_of_rarity", "legendary"));
		// Items 25 and 30 are unlocked and toggled on, while 26 is only unlocked. Sixty hat picks
		// must return exactly 25 and 30.
		game.clothingUnlocks[25].unlocked = game.clothingUnlocks[25].toggledOn = true;
		game.clothingUnlocks[26].unlocked = true;
		game.clothingUnlocks[30].unlocked = game.clothingUnlocks[30].toggledOn = true;
		int[] hats = Enumerable.Range (0, 60).Select (i => (int)play.Call (game, "find_random_of_type", "hat")).Distinct ().OrderBy (i => i).ToArray ();
		Assert.Equal (new [] { 25, 30 }, hats);
		// Three hundred picks must stay within rare items that are in use, and the count check
		// requires every such item to appear at least once.
		int[] rares = Enumerable.Range (0, 300).Select (i => (int)play.Call (game, "find_random_of_rarity", "rare")).Distinct ().ToArray ();
		Assert.All (rares, i => Assert.True (game.clothingUnlocks[i].rarity == "rare" && game.clothingUnlocks[i].inUse));
		Assert.Equal (game.clothingUnlocks.Count (c => c.rarity == "rare" && c.inUse), rares.Length);
	}

	[Fact]
	public void Buying_refuses_owned_or_unaffordable_items_and_toggling_refuses_locked_ones(){
		using Play play = new Play ();
		play.Do ("frames 1");
		GameController game = play.game;
		game.coinTotal = 100;
		// Item 0 costs 120, so 100 coins are not enough.
		game.buy_item (0);
		Assert.False (game.clothingUnlocks[0].unlocked);
		game.coinTotal = 1000;
		// Item 20 is already owned, so the 1000 coins stay untouched.
		game.buy_item (20);
		Assert.Equal (1000, game.coinTotal);
		// Toggling locked item 1 does nothing, and item 20 also ends up not toggled on.
		game.toggle_item (1);
		Assert.False (game.clothingUnlocks[1].toggledOn);
		game.toggle_item (20);
		Assert.False (game.clothingUnlocks[20].toggledOn);
	}

	[Fact]
	public void Countdowns_pad_each_part_to_two_digits(){
		using Play play = new Play ();
		play.GameOver (0);
		// lastGift is set so that 247.5 s remain, which is 00:04:07.5. The 00:04:0 prefix still
		// holds after a few frames pass.
		play.game.lastGift = play.game.currentSystemTime.AddMinutes (-30).AddSeconds (247.5);
		play.game.lastAd = play.game.currentSystemTime;
		// adIncriment 3 with the ad just watched gives a wait of just under 45 minutes.
		play.game.adIncriment = 3;
		play.Do ("tap RestartButton", "frames 2");
		play.game.menu_state_3 ();
		play.Do ("frames 1");
		Assert.StartsWith ("Free gift in 00:04:0", play.Text ("FreeButton", "CoinPlusText"));
		Assert.StartsWith ("Watch again in 00:44:5", play.Text ("AdButton", "CoinPlusText"));
		// The clock shows the gift's 4 minutes, the sooner of the two waits.
		Assert.StartsWith ("00:04:0", play.Text ("Countdown", "Clock"));
	}
}
