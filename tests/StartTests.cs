/*
 * Saves 50 coins and restarts the game. It then checks that 60 frames stay in state 0 and two more
 * reach state 1, and that the coins load. It also checks for 40 corgis, one lead wearing clothing
 * texture 20, and all 129 shop rows.
 */
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void Intro_then_title_with_the_pack_the_dressed_lead_the_shop_rows_and_the_save_loaded(){
		using Play play = new Play ();
		play.game.coinTotal = 50;
		play.Do ("frames 1");
		// Set again after the first frame, so the value saved is 50 whatever that frame loaded.
		play.game.coinTotal = 50;
		play.game.Save ();
		play.Start ();
		play.Do ("frames 60");
		Assert.Equal (0, play.game.menuState);
		play.Do ("frames 2");
		Assert.Equal (1, play.game.menuState);
		Assert.Equal (50, play.game.coinTotal);
		Assert.Equal (40, Object.FindObjectsOfType<CorgiController> ().Length);
		LeadCorgiController lead = Assert.Single (Object.FindObjectsOfType<LeadCorgiController> ());
		Assert.Same (play.game.clothingTextures[20], lead.transform.Find ("Final_Corgi").GetComponent<SkinnedMeshRenderer> ().material.mainTexture);
		Assert.Equal (129, Object.FindObjectsOfType<UIBuyItemButtonController> ().Length);
		Assert.Empty (Engine.exceptions);
	}
}
