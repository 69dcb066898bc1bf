/*
 * Raises the treat count button to (0, 235) while gameController.menuState is 1 and treatTotal is
 * above zero, and sends it to (0, -500) in other states. It eases a fifth of the remaining gap per
 * fixed step and snaps once within 5 units. Start finds the child named Text for the count and
 * parks the button at (0, -500).
 */
using UnityEngine;
using UnityEngine.UI;

public class UITreatButtonController : MonoBehaviour {

    private GameController gameController;
    private Text countText;
	private RectTransform rectTransform;
    private Vector3 targetVector;

    void Start () {
	    GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        countText = transform.Find("Text").GetComponent<Text>();
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(0, -500, 0);
        targetVector = new Vector3(0, -500, 0);
    }
	
    void Update () {
        
    }

    void FixedUpdate() {
        // toggle UI
        if (gameController.menuState == 1) {
            // update text
            countText.text = gameController.treatTotal + "";
            // With treatTotal at 0, the target is left as it was. Coming from another state it
            // stays at y -500, but if the button was already raised in state 1 it stays at y 235.
            if (gameController.treatTotal > 0) { // is non-zero
                targetVector = new Vector3(0, 235, 0);
            }
        } else {
            targetVector = new Vector3(0, -500, 0);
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
