/*
 * Slides the settings button between two anchored positions chosen each fixed step from
 * gameController.menuState, easing a fifth of the remaining gap per step and snapping when within
 * 5 units. Start places it at (500, -525), which matches neither target, so it glides in from
 * there over the first steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISettingsButtonController : MonoBehaviour {
	
    private GameController gameController;
	private RectTransform rectTransform;
    private Vector3 targetVector;

    void Start () {
	    GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(500, -525, 0);
        targetVector = new Vector3(500, -525, 0);
    }

    void Update () {
        
    }

    void FixedUpdate() {
        // toggle This
        if (gameController.menuState == 3) {
            targetVector = new Vector3(-110, 110, 0);
        } else {
            targetVector = new Vector3(220, -220, 0);
        }

        // fade towards target vector
        if (rectTransform.anchoredPosition.x < targetVector.x - 5 || rectTransform.anchoredPosition.x > targetVector.x + 5) {
            float xVelocity = targetVector.x - rectTransform.anchoredPosition.x;
            xVelocity /= 5;
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + xVelocity, rectTransform.anchoredPosition.y, 0);
        } else {
            rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
        }
        if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5) {
            float yVelocity = targetVector.y - rectTransform.anchoredPosition.y;
            yVelocity /= 5;
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + yVelocity, 0);
        } else {
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
        }
    }
}
