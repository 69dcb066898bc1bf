/*
 * Moves its UI element to y=-70 while GameController.menuState is 2 or 3 and to y=100 in other
 * states. Each fixed update moves it a fifth of the gap, and it snaps once within 5 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScoreIconController : MonoBehaviour {

	GameController gameController;
	
	RectTransform rectTransform;
	
	Vector3 targetVector;
	
	// Use this for initialization
	void Start () {
		
		if (GameObject.FindWithTag ("GameController") != null) {
			gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController> ();
		}
		
		rectTransform = GetComponent<RectTransform> ();
		// Placed at the raised spot; targetVector is replaced on the first fixed update, so its
		// starting value here matters only before then.
		rectTransform.anchoredPosition = new Vector3 (80, 100, 0);
		targetVector = new Vector3 (80, -70, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate () {
		
		if (gameController.menuState == 2 ||
		    gameController.menuState == 3) {
			
			targetVector = new Vector3 (80, -70, 0);
			
		} else {
			targetVector = new Vector3 (80, 100, 0);
		}
		
		
		if (rectTransform.anchoredPosition.x < targetVector.x - 5|| rectTransform.anchoredPosition.x > targetVector.x + 5) {
			float tempDiff = targetVector.x - rectTransform.anchoredPosition.x;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + tempMove, rectTransform.anchoredPosition.y, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
		}
		
		// Example: from 100 toward -70 the gap is -170, so the first step is -34, reaching 66, and
		// smaller steps follow.
		if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5) {
			float tempDiff = targetVector.y - rectTransform.anchoredPosition.y;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + tempMove, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
		}
	}

}
