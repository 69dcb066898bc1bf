/*
 * Moves its UI element between y=700 and y=580 and picks the lower spot while
 * GameController.menuState is 2 or 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScoreShadow : MonoBehaviour {
	
	GameController gameController;
	
	RectTransform rectTransform;
	
	Vector3 targetVector;
	
	// Use this for initialization
	void Start () {
		
		if (GameObject.FindWithTag ("GameController") != null) {
			gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController> ();
		}
		
		rectTransform = GetComponent<RectTransform> ();
		// Starts at the upper spot, matching the target, so nothing moves until menuState becomes
		// 2 or 3.
		rectTransform.anchoredPosition = new Vector3 (-290, 700, 0);
		targetVector = new Vector3 (-290, 700, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Choosing the target and easing both run in Update, once per rendered frame, so the
		// slide's duration depends on frame rate rather than the fixed timestep.
		if (gameController.menuState == 2 ||
		    gameController.menuState == 3) {
		
			targetVector = new Vector3 (-290, 580, 0);

		} else {
			targetVector = new Vector3 (-290, 700, 0);
		}
	
		
		if (rectTransform.anchoredPosition.x < targetVector.x - 5|| rectTransform.anchoredPosition.x > targetVector.x + 5) {
			float tempDiff = targetVector.x - rectTransform.anchoredPosition.x;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + tempMove, rectTransform.anchoredPosition.y, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
		}
		
		// Example: from 700 toward 580 the gap is -120, so the steps are -24, -19.2, -15.36 and so
		// on until it is within 5 units and snaps to 580.
		if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5) {
			float tempDiff = targetVector.y - rectTransform.anchoredPosition.y;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + tempMove, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
		}
	}

}
