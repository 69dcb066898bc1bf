/*
 * Moves a coin shadow down into view during menu states 2 and 3 and back up otherwise. It uses the
 * same fifth-of-the-gap easing as the other UI pieces, but runs it per rendered frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICoinShadow : MonoBehaviour {
	private GameController gameController;
	private RectTransform rectTransform;
	private Vector3 targetVector;

	void Start () {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null){
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		rectTransform = GetComponent<RectTransform>();
		rectTransform.anchoredPosition = new Vector3 (292f, 700f, 0f);
		// Position and target start equal, so nothing moves until the menu state asks for the
		// lowered spot.
		targetVector = new Vector3 (292f, 700f, 0f);
	}

	// Update is called once per frame
	void Update () {
		// Because this eases in Update rather than FixedUpdate, the speed in seconds depends on
		// frame rate. From 700 to 580, the first step is -24, reaching 676.
		if (gameController.menuState == 2 || gameController.menuState == 3) {
			targetVector = new Vector3 (292f, 580f, 0f);
		} else {
			targetVector = new Vector3 (292f, 700f, 0f);
		}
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
