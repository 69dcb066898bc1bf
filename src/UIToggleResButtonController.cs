/*
 * Slides this button in from the left while gameController.menuState is 7 and back out otherwise.
 * Only x changes, since both targets share y -90. Each fixed step moves a fifth of the remaining
 * gap and snaps once within 5 units; Start parks the button at (-500, -90).
 */
using UnityEngine;
using UnityEngine.UI;

public class UIToggleResButtonController : MonoBehaviour {
	
    private GameController gameController;
	private RectTransform rectTransform;
    private Vector3 targetVector;

    void Start () {
	    GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(-500, -90, 0);
        targetVector = new Vector3(-500, -90, 0);
    }

    void Update () {
        
    }

    void FixedUpdate() {
        // toggle This
        if (gameController.menuState == 7) {
            targetVector = new Vector3(200, -90, 0);
        } else {
            targetVector = new Vector3(-500, -90, 0);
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
