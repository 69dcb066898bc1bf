/*
 * Eases its UI element down to y=-700 when GameController.menuState is 7 and the active flag is
 * set, and back up to y=500 otherwise. Each fixed update moves it a fifth of the remaining gap,
 * and it snaps once within 5 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRestorePurchasesButtonController : MonoBehaviour {

	GameController gameController;

	RectTransform rectTransform;
	
	Vector3 targetVector;
	
	/// <summary>
	/// Gate for the lower spot; it starts false, and while it is false the target stays at y=500 in
	/// every state.
	/// </summary>
	bool active;
	
	// Use this for initialization
	void Start () {
		
		if (GameObject.FindWithTag ("GameController") != null) {
			gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController> ();
		}
		
		rectTransform = GetComponent<RectTransform> ();
		rectTransform.anchoredPosition = new Vector3 (0, 500, 0);
		targetVector = new Vector3 (0, 500, 0);
		active = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate () {

		// Both conditions must hold; state 7 alone keeps the element at its upper spot.
		if (gameController.menuState == 7 && active) {
			
			targetVector = new Vector3 (0, -700, 0);

		} else {
			targetVector = new Vector3 (0, 500, 0);
		}


		if (rectTransform.anchoredPosition.x < targetVector.x - 5|| rectTransform.anchoredPosition.x > targetVector.x + 5) {
			float tempDiff = targetVector.x - rectTransform.anchoredPosition.x;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + tempMove, rectTransform.anchoredPosition.y, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
		}
		
		// Example: from 500 toward -700 the gap is -1200, so the first step is -240, reaching 260.
		if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5) {
			float tempDiff = targetVector.y - rectTransform.anchoredPosition.y;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + tempMove, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
		}
	}
}
