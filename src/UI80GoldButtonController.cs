/*
 * Slides a UI element at y 200 between x 700 and x 190, depending on whether the game controller's
 * menuState is 5. Start places it at 700. On each physics step, each axis moves a fifth of the way
 * to its target and snaps to it once within 5 units. Going from 700 to 190, the first steps are
 * -102, -81.6 and -65.3.
 */
using UnityEngine;

public class UI80GoldButtonController : MonoBehaviour {
	
	private GameController gameController;
	private RectTransform rectTransform;
	private Vector3 targetVector;
	
	void Start () {
		GameObject objGameController = GameObject.FindWithTag("GameController");
		if (objGameController != null) {
	        gameController = objGameController.GetComponent<GameController>();
		}
		rectTransform = GetComponent<RectTransform>();
		rectTransform.anchoredPosition = new Vector3(700, 200, 0);
		targetVector = new Vector3(700, 200, 0);
	}

	void Update () {
	
	}

	void FixedUpdate() {
		if (gameController.menuState == 5) {
			targetVector = new Vector3(190, 200, 0);
		} else {
			targetVector = new Vector3(700, 200, 0);
		}
		// Without the snap, the easing would approach the target forever and never land on it
		// exactly.
		if (rectTransform.anchoredPosition.x < targetVector.x-5 || rectTransform.anchoredPosition.x > targetVector.x+5) {
			float dX = targetVector.x-rectTransform.anchoredPosition.x;
			dX = dX/5.0f;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x+dX,rectTransform.anchoredPosition.y,0);
		} else {
			rectTransform.anchoredPosition = new Vector3(targetVector.x,rectTransform.anchoredPosition.y,0);
		}
		if (rectTransform.anchoredPosition.y < targetVector.y-5 || rectTransform.anchoredPosition.y > targetVector.y+5) {
			float dY = targetVector.y-rectTransform.anchoredPosition.y;
			dY = dY/5.0f;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x,rectTransform.anchoredPosition.y+dY,0);
		} else {
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x,targetVector.y,0);
		}
	}
}
