/*
 * Drops a coin icon into view in some menu states and lifts it out in the rest. The GameController
 * is found by tag in Start, and FixedUpdate eases the anchored position toward a target chosen
 * from menuState.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICoinIconController : MonoBehaviour {
	private GameController gameController;
	private RectTransform rectTransform;
	private Vector3 targetVector;

	void Start () {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null){
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		rectTransform = GetComponent<RectTransform>();
		rectTransform.anchoredPosition = new Vector3 (-60f,100f,0f);
		// This initial target is replaced on the first FixedUpdate by the menu-state check. The
		// icon therefore moves down only if the state calls for it.
		targetVector = new Vector3 (-60f,-60f,0f);
	}

	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate(){
		// States 2, 3, 5 and 6 lower the icon to y = -60. Any other state returns it to y = 100.
		if (gameController.menuState == 2 || gameController.menuState == 3 || gameController.menuState == 5 || gameController.menuState == 6) {
			targetVector = new Vector3 (-60f,-60f,0f);
		} else {
			targetVector = new Vector3 (-60f,100f,0f);
		}
		// The axes are eased separately. Here x already matches, so only y moves. Going from 100
		// to -60, the first step is -32, reaching 68, and later steps shrink until the 5-unit
		// snap.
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
