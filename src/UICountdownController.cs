/*
 * Shows a countdown in menu state 3 until the sooner of two cooldowns ends. The ad cooldown is 15
 * minutes after lastAd and the gift cooldown is 30 minutes after lastGift, both measured against
 * the GameController's currentSystemTime. Update picks the target and writes the text. FixedUpdate
 * eases toward the target in every state except 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICountdownController : MonoBehaviour {
	private GameController gameController;
	private RectTransform rectTransform;
	private Vector3 targetVector;
	private Text clockText;

	// Use this for initialization
	void Start () {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null){
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		rectTransform = GetComponent<RectTransform>();
		rectTransform.anchoredPosition = new Vector3 (250f,-500f,0f);
		targetVector = new Vector3 (250f,-500f,0f);
		
		clockText = transform.Find ("Clock").GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (gameController.menuState == 3) {
			System.DateTime lastAdPlusLock = gameController.lastAd;
			// These durations set when each cooldown ends. Changing them changes both visibility
			// and the displayed time.
			lastAdPlusLock = lastAdPlusLock.AddMinutes(15.00);
			System.DateTime lastGiftPlusLock = gameController.lastGift;
			lastGiftPlusLock = lastGiftPlusLock.AddMinutes(30.00);
			System.TimeSpan adRemaining = lastAdPlusLock - gameController.currentSystemTime;
			System.TimeSpan giftRemaining = lastGiftPlusLock - gameController.currentSystemTime;
			// The clock appears only while both cooldowns are still running. As soon as either
			// ends, it hides.
			if(adRemaining.TotalSeconds > 0 && giftRemaining.TotalSeconds > 0){
				targetVector = new Vector3(250f,575f,0f);
				// The shorter remaining time is displayed. With 14 minutes 5 seconds left on the
				// ad and more on the gift, the text reads "00:14:05".
				if(adRemaining.TotalSeconds < giftRemaining.TotalSeconds){
					// Each field is zero-padded to two digits. Hours is the TimeSpan's hour
					// component, so any whole days are not shown.
					if(adRemaining.Hours < 10){
						clockText.text = "0" + adRemaining.Hours + ":";
					} else {
						clockText.text = "" + adRemaining.Hours + ":";
					}
					if(adRemaining.Minutes < 10){
						clockText.text = clockText.text + "0" + adRemaining.Minutes + ":";
					} else {
						clockText.text = clockText.text + adRemaining.Minutes + ":";
					}
					if(adRemaining.Seconds < 10){
						clockText.text = clockText.text + "0" + adRemaining.Seconds;
					} else {
						clockText.text = clockText.text + adRemaining.Seconds;
					}
				} else {
					if(giftRemaining.Hours < 10){
						clockText.text = "0" + giftRemaining.Hours + ":";
					} else {
						clockText.text = "" + giftRemaining.Hours + ":";
					}
					if(giftRemaining.Minutes < 10){
						clockText.text = clockText.text + "0" + giftRemaining.Minutes + ":";
					} else {
						clockText.text = clockText.text + giftRemaining.Minutes + ":";
					}
					if(giftRemaining.Seconds < 10){
						clockText.text = clockText.text + "0" + giftRemaining.Seconds;
					} else {
						clockText.text = clockText.text + giftRemaining.Seconds;
					}
				}
			} else {
				targetVector = new Vector3(250f,-500,0f);
			}
		} else if (gameController.menuState == 1) {
			targetVector = new Vector3(250f,-500,0f);
			// In state 1 the text resets, so the next appearance does not flash a stale value.
			clockText.text = "00:00:00";
		} else if (gameController.menuState == 0) {
			// FixedUpdate does not ease in state 0. Once transitionCount reaches 59, the element
			// is snapped off-screen directly.
			if (gameController.transitionCount >= 59) {
				rectTransform.anchoredPosition = new Vector3 (250f,-500f,0f);
				targetVector = new Vector3(250f,-500f,0f);
			}
		} else {
			targetVector = new Vector3(250f,-500,0f);
		}
	}

	void FixedUpdate(){
		// Easing is skipped in state 0 so that the snap set in Update is not disturbed.
		if (gameController.menuState != 0) {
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
	}
}
