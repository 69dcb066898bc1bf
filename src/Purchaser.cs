using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Billing listener made by GameController.Start. It sets up the four consumable coin packs, starts
/// their purchases, and grants a processed pack's coins to the GameController.
/// </summary>
public class Purchaser : IStoreListener {
	private IStoreController storeController;
	public static string productIDConsumableCoinA = "consumable_coin_a";
	public static string productIDConsumableCoinB = "consumable_coin_b";
	public static string productIDConsumableCoinC = "consumable_coin_c";
	public static string productIDConsumableCoinD = "consumable_coin_d";

	public void InitializePurchasing(){
		// storeController is set only in OnInitialized, so this guard stops a second
		// initialization only once the first has finished.
		if(storeController != null){
			return;
		}
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (productIDConsumableCoinA, ProductType.Consumable);
		builder.AddProduct (productIDConsumableCoinB, ProductType.Consumable);
		builder.AddProduct (productIDConsumableCoinC, ProductType.Consumable);
		builder.AddProduct (productIDConsumableCoinD, ProductType.Consumable);
		UnityPurchasing.Initialize (this, builder);
	}
	public void BuyConsumableCoinA(){
		buy_product_id (productIDConsumableCoinA);
	}
	public void BuyConsumableCoinB(){
		buy_product_id (productIDConsumableCoinB);
	}
	public void BuyConsumableCoinC(){
		buy_product_id (productIDConsumableCoinC);
	}
	public void BuyConsumableCoinD(){
		buy_product_id (productIDConsumableCoinD);
	}
	void buy_product_id(string productId){
		// Before OnInitialized has run, a buy only logs and starts no purchase.
		if(storeController == null){
			Debug.Log ("BuyProductID FAIL. Not initialized.");
			return;
		}
		Product product = storeController.products.WithID (productId);
		if(product != null && product.availableToPurchase){
			storeController.InitiatePurchase (product);
		}else{
			Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
		}
	}
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		storeController = controller;
	}
	public void OnInitializeFailed(InitializationFailureReason error){
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}
	/// <summary>
	/// Packs A to D give 120, 280, 620 and 1980 coins, as the buy_ methods of GameController name them.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args){
		GameController gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController> ();
		string id = args.purchasedProduct.definition.id;
		// Ids must match exactly, case included.
		if(String.Equals (id, productIDConsumableCoinA, StringComparison.Ordinal)){
			gameController.coinTotal += 120;
			gameController.coinBuyTallyA++;
		}else if(String.Equals (id, productIDConsumableCoinB, StringComparison.Ordinal)){
			gameController.coinTotal += 280;
			gameController.coinBuyTallyB++;
		}else if(String.Equals (id, productIDConsumableCoinC, StringComparison.Ordinal)){
			gameController.coinTotal += 620;
			gameController.coinBuyTallyC++;
		}else if(String.Equals (id, productIDConsumableCoinD, StringComparison.Ordinal)){
			gameController.coinTotal += 1980;
			gameController.coinBuyTallyD++;
		}else{
			Debug.Log ("ProcessPurchase: FAIL. Unrecognized product: " + id);
			// An unknown id is still reported Complete, so the store treats the purchase as
			// finished, and no coins are granted for it.
			return PurchaseProcessingResult.Complete;
		}
		// Coins are saved before returning Complete, because Complete tells the store that this
		// purchase needs no further delivery.
		gameController.update_coin_total ();
		gameController.Save ();
		return PurchaseProcessingResult.Complete;
	}
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason){
		Debug.Log ("OnPurchaseFailed: FAIL. Product: " + product.definition.id + ", PurchaseFailureReason: " + failureReason);
	}
}
