/*
 * Shows GameController's high score and eases the label toward a lower position only in menu state
 * 3, otherwise back to y 500. FixedUpdate rewrites the text on every physics step, so it follows
 * highScoreTotal without another call. It then sets the target from the screen's aspect ratio and
 * moves a fifth of the remaining gap per axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHighScoreController : MonoBehaviour {


    GameController gameController;
    RectTransform rectTransform;
    Vector3 targetVector;
    Text localText;

    // Use this for initialization
    void Start () {
        GameObject foundObject = GameObject.FindWithTag("GameController");
        if (foundObject != null)
        {
            gameController = foundObject.GetComponent<GameController>();
        }
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(0, 500, 0);
        targetVector = new Vector3(0, 500, 0);
        // The Text must sit on the same object as this component.
        localText = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void FixedUpdate()
    {
        // The newline puts the score on a second line under the heading.
        localText.text = "High Score\n" + gameController.highScoreTotal;
        if (gameController.menuState == 3)
        {
            float screenWidth = Screen.width;
            float screenHeight = Screen.height;
            float ratio = screenHeight / screenWidth;

            // Height scales with height/width, e.g. ratio = 2 gives y -320, keeping the label in place
            // on taller screens.
            targetVector = new Vector3(0, ratio * -160, 0);
        }
        else { targetVector = new Vector3(0, 500, 0); }

        // Each axis snaps once within 5 units. For example, going from y 500 toward -320, the
        // first step gives 336.
        if (rectTransform.anchoredPosition.x < targetVector.x - 5 || rectTransform.anchoredPosition.x > targetVector.x + 5)
        {
            float xMove = (targetVector.x - rectTransform.anchoredPosition.x) / 5f;
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + xMove, rectTransform.anchoredPosition.y, 0f);
        }
        else
        {
            rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0f);
        }

        if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5)
        {
            float yMove = (targetVector.y - rectTransform.anchoredPosition.y) / 5f;
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + yMove, 0f);
        }
        else
        {
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0f);
        }
    }
}
