/*
 * Counts a displayed score one unit per fixed step toward targetScoreTotal and stretches the label
 * vertically while the count changes. It also eases the label between y 100 and y -70, chosen from
 * gameController.menuState, moving a fifth of the gap per step and snapping once within 5 units.
 * Start caches the components and places the label at y 100, and FixedUpdate does the rest.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScoreTextController : MonoBehaviour {

    private GameController gameController;
    private Text localText;
    private RectTransform rectTransform;
    private Vector3 targetVector;

    /// <summary>
    /// Score to count toward. Anything at or above 100000 is cut to 99999 on the next fixed step,
    /// so the label needs at most five digits.
    /// </summary>
    public int targetScoreTotal;
    /// <summary>
    /// Value actually shown. It is written to the text before being stepped, so the label shows the
    /// previous step's value.
    /// </summary>
    private int internalScoreTotal;
	
    void Start () {
	    GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        localText = GetComponent<Text>();
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(255, 100, 0);
        targetVector = new Vector3(255, -70, 0);
    }
	
    void Update () {
        
    }

    void FixedUpdate() {
        // limit by game world constraints
        if (targetScoreTotal >= 100000) {
            targetScoreTotal = 99999;
        }

        // update text
        localText.text = internalScoreTotal + "";
        
        // animate score changing
        if (internalScoreTotal != targetScoreTotal) {
            if (internalScoreTotal < targetScoreTotal) {
                internalScoreTotal += 1;
            }
            if (internalScoreTotal > targetScoreTotal) {
                internalScoreTotal -= 1;
            }
            // The count never lags by more than 50. Counting from 0 to 500, the counter becomes 1,
            // is raised to 450, then climbs one per step to 500.
            if (internalScoreTotal < targetScoreTotal - 50) {
                internalScoreTotal = targetScoreTotal - 50;
            }
            if (internalScoreTotal > targetScoreTotal + 50) {
                internalScoreTotal = targetScoreTotal + 50;
            }

            // animate size changing
            if (rectTransform.localScale.y < 1.25) {
                rectTransform.localScale = new Vector3(1, 1.8f, 1);
            }
        }
        if (rectTransform.localScale.y > 1) {
            rectTransform.localScale = new Vector3(rectTransform.localScale.x, rectTransform.localScale.y - 0.1f, rectTransform.localScale.z);
        }

        // changing to game UI 
        if (gameController.menuState == 2 || gameController.menuState == 3) {
            targetVector = new Vector3(255, -70, 0);
        } else {
            targetVector = new Vector3(255, 100, 0);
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
