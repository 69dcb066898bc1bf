/*
 * Blinks the start prompt every half second and slides the whole button between two anchored
 * positions chosen from gameController.menuState. Start finds the child objects named Text and
 * Hand and parks the button at (0, -500). FixedUpdate runs the blink timer, then picks the target
 * and eases toward it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStartButtonController : MonoBehaviour {

    private GameController gameController;
	private RectTransform rectTransform;
    private Vector3 targetVector;
    
    /// <summary>
    /// Seconds since the last blink; it is reset to zero at each blink.
    /// </summary>
    private float animateTimer;
    private Text textComponent;
    private Image handComponent;

    void Start () {
	    GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(0, -500, 0);
        targetVector = new Vector3(0, -500, 0);
        animateTimer = 0;
        textComponent = transform.Find("Text").GetComponent<Text>();
        handComponent = transform.Find("Hand").GetComponent<Image>();
    }

    void Update () {
        
    }

    void FixedUpdate() {
        // animate start button
        animateTimer += Time.deltaTime;
        if (animateTimer > 0.5) {
            // Empty text marks the hidden phase, so this shows the prompt and sets the hand
            // upright at (200, -400). Otherwise it clears the text and tilts the hand -25 degrees
            // at (210, -375), so the two poses alternate.
            if (textComponent.text == string.Empty) {
                textComponent.text = "Touch to Start";
                handComponent.rectTransform.anchoredPosition = new Vector3(200, -400, 0);
                handComponent.rectTransform.rotation = Quaternion.identity;
            } else {
                textComponent.text = string.Empty;
                handComponent.rectTransform.anchoredPosition = new Vector3(210, -375, 0);
                handComponent.rectTransform.eulerAngles = new Vector3(0, 0, -25);
            }
            animateTimer = 0;
        }

        // toggle UI
        if (gameController.menuState == 1) {
            targetVector = new Vector3(0, 800, 0);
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
