/*
 * Drives a reward panel that slides into view while GameController.menuState is 3 and drops to
 * y=-2000 otherwise. While the panel is not yet clicked, a hand image alternates between two
 * poses. Clicking turns the run's score into coins on GameController, moves the button's children
 * aside and shows the "+n" result. Once coinsScored has reached coinsScoredLimit, the same
 * children are moved aside and a countdown to thirty minutes after lastScore is shown instead.
 * Entering menuState 1 restores the child layout and clears clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIPointsButtonController : MonoBehaviour {

	GameController gameController;
	
	RectTransform rectTransform;
	
	Vector3 targetVector;

	/// <summary>
	/// Seconds accumulated since the hand last changed pose.
	/// </summary>
	float animateTimer;
	/// <summary>
	/// Which of the two hand poses was set last.
	/// </summary>
	bool animateSwitch;

	Text moveText;
	Image moveCoinImage;
	Image moveButtonImage;
	Text movePlusText;

	Image handComponent;

	/// <summary>
	/// True after on_click until menuState 1 resets it; while set, it freezes the hand animation
	/// and stops the countdown from overwriting the "+n" text.
	/// </summary>
	bool clicked;
	
	// Use this for initialization
	void Start () {
		
		if (GameObject.FindWithTag ("GameController") != null) {
			gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController> ();
		}
		
		rectTransform = GetComponent<RectTransform> ();
		rectTransform.anchoredPosition = new Vector3 (250, -2000, 0);
		targetVector = new Vector3 (250, -2000, 0);

		animateTimer = 0;
		animateSwitch = false;

		// Requires children with these exact names; Find returns null otherwise, and calling
		// GetComponent on that null would throw.
		moveText = transform.Find ("Text").GetComponent<Text> ();
		moveCoinImage = transform.Find ("CoinIcon").GetComponent<Image> ();
		moveButtonImage = transform.Find ("PointsAdButton").GetComponent<Image> ();
		movePlusText = transform.Find ("CoinPlusText").GetComponent<Text> ();

		handComponent = transform.Find ("Hand").GetComponent<Image> ();

		clicked = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (gameController.menuState == 3) {

			float screenWidth = Screen.width;
			float screenHeight = Screen.height;
			// Scales the on-screen y by the aspect ratio: on a screen 1920 tall and 1080 wide the
			// ratio is about 1.78, giving y ≈ -423.
			float ratio = screenHeight / screenWidth;

			targetVector = new Vector3 (250, ratio * -238, 0);

			// Moves the text, coin, button and hand to x=1000 and the plus text to x=-550, the
			// same layout on_click uses, then fills the plus text with the wait time.
			if (gameController.coinsScored >= gameController.coinsScoredLimit && !clicked) {
				moveText.transform.localPosition = new Vector3(1000, moveText.transform.localPosition.y, moveText.transform.localPosition.z);
				moveCoinImage.transform.localPosition = new Vector3(1000, moveCoinImage.transform.localPosition.y, moveCoinImage.transform.localPosition.z);
				moveButtonImage.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
				handComponent.transform.localPosition = new Vector3 (1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
				movePlusText.transform.localPosition = new Vector3(-550, movePlusText.transform.localPosition.y, movePlusText.transform.localPosition.z);
				DateTime lastScorePlusLock = gameController.lastScore;
				lastScorePlusLock = lastScorePlusLock.AddMinutes(30);
				// The time left is thirty minutes after lastScore minus the controller's
				// currentSystemTime; for example, lastScore 12:00:00 and a current time of
				// 12:10:05 give 00:19:55.
				TimeSpan scoreRemaining = lastScorePlusLock - gameController.currentSystemTime;

				movePlusText.text = "More bonus in ";
				
				// Each part is padded to two digits. TimeSpan.Hours is only the hours component,
				// so whole days would not show.
				if (scoreRemaining.Hours < 10)
				{
					movePlusText.text += "0" + scoreRemaining.Hours + ":";
				}
				else
				{
					movePlusText.text += scoreRemaining.Hours + ":";
				}
				
				if (scoreRemaining.Minutes < 10)
				{
					movePlusText.text += "0" + scoreRemaining.Minutes + ":";
				}
				else
				{
					movePlusText.text += scoreRemaining.Minutes + ":";
				}
				
				if (scoreRemaining.Seconds < 10)
				{
					movePlusText.text += "0" + scoreRemaining.Seconds;
				}
				else
				{
					movePlusText.text += scoreRemaining.Seconds;
				}
			}


		} else {
			// Restores each child's resting layout and clears clicked, so the panel is ready for
			// the next visit to state 3.
			if (gameController.menuState == 1) {
				targetVector = new Vector3 (250, -2000, 0);

				moveText.transform.localPosition = new Vector3(-690, -12, 0);
				moveCoinImage.transform.localPosition = new Vector3(-300, 0.5f, 0);
				moveButtonImage.transform.localPosition = new Vector3(0, 0, 0);
				handComponent.transform.localPosition = new Vector3 (110, 80, 0);
				movePlusText.transform.localPosition = new Vector3(-2000, -20, 0);
				movePlusText.text = string.Empty;
				clicked = false;
			} else {

				if (gameController.menuState == 0) {
					
					// Once the transition counter reaches 59, the panel jumps straight to its
					// hidden spot instead of easing, because FixedUpdate does no easing in state
					// 0.
					if (gameController.transitionCount >= 59) {
						rectTransform.anchoredPosition = new Vector3 (250, -2000, 0);
						targetVector = new Vector3 (250, -2000, 0);
					} 
				} else {
					targetVector = new Vector3 (250, -2000, 0);
				}
			}
		}
	}

	void FixedUpdate () {

		if (!clicked) {
			// Inside FixedUpdate, Time.deltaTime gives the fixed timestep, so the pose flips
			// roughly every half second of game time.
			animateTimer += Time.deltaTime;
			
			if (animateTimer > 0.5) {
				if (!animateSwitch) {
					animateSwitch = true;
					handComponent.rectTransform.anchoredPosition = new Vector3 (100, 80, 0);
					handComponent.rectTransform.rotation = Quaternion.identity;
				} else {
					animateSwitch = false;
					handComponent.rectTransform.anchoredPosition = new Vector3 (120, 105, 0);
					handComponent.rectTransform.eulerAngles = new Vector3 (0, 0, -25);
				}
				
				animateTimer = 0;
			}
		}

		// In state 0 the position is left alone, so only the jump in Update can move the panel.
		if (gameController.menuState != 0) {
			if (rectTransform.anchoredPosition.x < targetVector.x - 5 || rectTransform.anchoredPosition.x > targetVector.x + 5) {
				float tempDiff = targetVector.x - rectTransform.anchoredPosition.x;
				float tempMove = tempDiff / 5;
				rectTransform.anchoredPosition = new Vector3 (rectTransform.anchoredPosition.x + tempMove, rectTransform.anchoredPosition.y, 0);
			} else {
				rectTransform.anchoredPosition = new Vector3 (targetVector.x, rectTransform.anchoredPosition.y, 0);
			}
			
			if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5) {
				float tempDiff = targetVector.y - rectTransform.anchoredPosition.y;
				float tempMove = tempDiff / 5;
				rectTransform.anchoredPosition = new Vector3 (rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + tempMove, 0);
			} else {
				rectTransform.anchoredPosition = new Vector3 (rectTransform.anchoredPosition.x, targetVector.y, 0);
			}
		}
	}

	public void on_click() {

		clicked = true;

		moveText.transform.localPosition = new Vector3(1000, moveText.transform.localPosition.y, moveText.transform.localPosition.z);
		moveCoinImage.transform.localPosition = new Vector3(1000, moveCoinImage.transform.localPosition.y, moveCoinImage.transform.localPosition.z);
		moveButtonImage.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
		handComponent.transform.localPosition = new Vector3 (1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
		movePlusText.transform.localPosition = new Vector3(-550, movePlusText.transform.localPosition.y, movePlusText.transform.localPosition.z);



		// Integer division: a score of 130 gives 5 coins, and any score under 25 still gives the
		// minimum of 1.
		int coinCount = gameController.scoreTotal / 25;

		if (coinCount <= 0) {
			coinCount = 1;
		}

		movePlusText.text = "+" + coinCount;

		// Zeroed only after coinCount has been taken from it. Each change goes through its
		// matching update call and is then stored with Save.
		gameController.scoreTotal = 0;
		gameController.update_score_total ();
		gameController.coinTotal = gameController.coinTotal + coinCount;
		gameController.update_coin_total ();
		// Raising coinsScored is what lets the coinsScoredLimit check in Update switch the panel
		// to the countdown.
		gameController.coinsScored = gameController.coinsScored + coinCount;
		gameController.Save ();
	}
}
