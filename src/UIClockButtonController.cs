/*
 * Slides a small clock counter on and off screen according to the GameController's menu state.
 * Start finds the GameController by tag, takes the Text on the child named "Text" and parks the
 * element at (100, -500). Each FixedUpdate then chooses a target, refreshes the count and eases
 * the element toward that target.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIClockButtonController : MonoBehaviour {
	private GameController gameController;
	private Text countText;
	private RectTransform rectTransform;
	private Vector3 targetVector;

	void Start(){
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null){
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		countText = transform.Find ("Text").GetComponent<Text> ();
		rectTransform = GetComponent<RectTransform>();
		rectTransform.anchoredPosition = new Vector3 (100f,-500f,0f);
		targetVector = new Vector3 (100f,-500f,0f);
	}

	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate(){
		if (gameController.menuState == 1) {
			countText.text = "" + gameController.clockTotal;
			// In state 1 with clockTotal at zero, the target is left unchanged, so an element that
			// is still off-screen stays there. Once shown, it stays up even if the total later
			// drops to zero.
			if(gameController.clockTotal > 0){
				targetVector = new Vector3(80f,90f,0f);
			}
		} else {
			targetVector = new Vector3(100f,-500f,0f);
		}
		// Each step moves a fifth of the remaining gap and snaps once within 5 units. For example,
		// easing y from -500 toward 90 adds 118 on the first step, reaching -382.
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
