/*
 * Shows a purchase-confirm button only in menu state 9 and passes clicks to the GameController.
 * Start wires the button's click to click_shell. FixedUpdate places the target from the screen's
 * aspect ratio, hides the button once lastUnlock matches itemID, and eases it into place.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIConfirmButtonController : MonoBehaviour {
	GameController gameController;
	RectTransform rectTransform;
	/// <summary>
	/// Set by a click and cleared whenever the state is not 9.
	/// </summary>
	public bool triggerBought;
	/// <summary>
	/// Public and reset to 0 in Start. The value passed to buy_item is whatever it holds when
	/// clicked.
	/// </summary>
	public int itemID;
	private Button buttonComponent;
	private Vector3 targetVector;
	
	void Start () {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		rectTransform = GetComponent<RectTransform> ();
		rectTransform.anchoredPosition = new Vector3 (0,-500f,0);
		targetVector = new Vector3 (0,-500f,0);
		buttonComponent = GetComponent<Button> ();
		buttonComponent.onClick.AddListener(() => {click_shell();});
		itemID = 0;
		triggerBought = false;
	}

	void Update () {
		
	}

	void FixedUpdate(){
		if (gameController.menuState == 9) {
			float screenWidth = Screen.width;
			float screenHeight = Screen.height;
			// The shown height scales with height over width. A 1080×1920 screen gives 1.777…, so
			// the target y is 512.
			float ratio = screenHeight / screenWidth;
			targetVector = new Vector3(0f,ratio * 288f,0f);
			// Once the GameController reports this item as the last unlock, the button retreats
			// even while state 9 remains.
			if(gameController.lastUnlock == itemID){
				targetVector = new Vector3(0f,-500,0f);
			}
		} else {
			targetVector = new Vector3(0f,-500,0f);
			triggerBought = false;
		}
		if (rectTransform.anchoredPosition.x < targetVector.x - 5f || rectTransform.anchoredPosition.x > targetVector.x + 5f) {
			float deltaX = targetVector.x - rectTransform.anchoredPosition.x;
			deltaX /= 5f;
			rectTransform.anchoredPosition = new Vector3 (rectTransform.anchoredPosition.x + deltaX, rectTransform.anchoredPosition.y, 0f);
		} else {
			rectTransform.anchoredPosition = new Vector3 (targetVector.x, rectTransform.anchoredPosition.y, 0f);
		}
		if (rectTransform.anchoredPosition.y < targetVector.y - 5f || rectTransform.anchoredPosition.y > targetVector.y + 5f) {
			float deltaY = targetVector.y - rectTransform.anchoredPosition.y;
			deltaY /= 5f;
			rectTransform.anchoredPosition = new Vector3 (rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + deltaY, 0f);
		} else {
			rectTransform.anchoredPosition = new Vector3 (rectTransform.anchoredPosition.x, targetVector.y, 0f);
		}
	}

	/// <summary>
	/// Buys the current itemID through the GameController and raises triggerBought. That flag stays
	/// set until the menu state leaves 9.
	/// </summary>
	public void click_shell(){
		gameController.buy_item (itemID);
		triggerBought = true;
	}
}
