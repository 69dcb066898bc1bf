/*
 * Slides its UI element between y=100 and y=-55 on its anchor and picks the lower spot only while
 * GameController.menuState is 2. Each fixed update moves x and y a fifth of the remaining distance
 * and snaps to the target once within 5 units, so the motion slows as it arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPauseButtonController : MonoBehaviour {

	GameController gameController;

	RectTransform rectTransform;

	Vector3 targetVector;
	
	// Use this for initialization
	void Start () {
		
		if (GameObject.FindWithTag ("GameController") != null) {
			gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController> ();
		}
	
		rectTransform = GetComponent<RectTransform> ();
		// Starts already at the y=100 spot, so nothing moves until menuState becomes 2.
		rectTransform.anchoredPosition = new Vector3 (0, 100, 0);
		targetVector = new Vector3 (0, 100, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate () {

		if (gameController.menuState == 2) {
			targetVector = new Vector3 (0, -55, 0);
		} else {
			targetVector = new Vector3 (0, 100, 0);
		}
		
		
		// Example: from 100 toward -55 the gap is -155, so the first step is -31, landing at 69.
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
