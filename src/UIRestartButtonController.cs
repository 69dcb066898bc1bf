/*
 * Slides its UI element to (110, 110) while GameController.menuState is any of 3 through 9, and
 * parks it at (-220, -220) in every other state. Each fixed update moves x and y separately by a
 * fifth of the remaining gap and snaps once within 5 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRestartButtonController : MonoBehaviour {

	GameController gameController;
	
	RectTransform rectTransform;
	
	Vector3 targetVector;
	
	// Use this for initialization
	void Start () {
		
		if (GameObject.FindWithTag ("GameController") != null) {
			gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController> ();
		}
		
		rectTransform = GetComponent<RectTransform> ();
		// Starts farther out than the parked spot, so the first fixed updates ease it from (-500,
		// -525) to (-220, -220) even before any state change.
		rectTransform.anchoredPosition = new Vector3 (-500, -525, 0);
		targetVector = new Vector3 (-500, -525, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate () {
	
		if (gameController.menuState == 3 || 
		    gameController.menuState == 4 ||
		    gameController.menuState == 5 ||
		    gameController.menuState == 6 ||
		    gameController.menuState == 7 ||
		    gameController.menuState == 8 ||
		    gameController.menuState == 9) {

			targetVector = new Vector3 (110, 110, 0);

		} else {
			targetVector = new Vector3 (-220, -220, 0);
		}


		// Example: from -220 toward 110 the gap is 330, so the first step is 66, reaching -154.
		if (rectTransform.anchoredPosition.x < targetVector.x - 5|| rectTransform.anchoredPosition.x > targetVector.x + 5) {
			float tempDiff = targetVector.x - rectTransform.anchoredPosition.x;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + tempMove, rectTransform.anchoredPosition.y, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
		}
		
		if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5) {
			float tempDiff = targetVector.y - rectTransform.anchoredPosition.y;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + tempMove, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
		}
	}

}
