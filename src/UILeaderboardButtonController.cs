/*
 * Slides a button along x between 500 and 290 at y -125, holding 290 only while GameController's
 * menuState is 3. Start finds the controller by tag and places the button at x 500. Update then
 * moves it toward the target once per rendered frame, so its speed follows the frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILeaderboardButtonController : MonoBehaviour {

    GameController gameController;
    RectTransform rectTransform;
    Vector3 targetVector;

    // Use this for initialization
    void Start () {
        GameObject foundObject = GameObject.FindWithTag("GameController");
        if (foundObject != null)
        {
            gameController = foundObject.GetComponent<GameController>();
        }
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(500, -125, 0);
        targetVector = new Vector3(500, -125, 0);
    }
	
	// Update is called once per frame
	void Update () {
        // The target is picked again every frame, so a change of state turns the button around at
        // once.
        if (gameController.menuState == 3)
        {
            targetVector = new Vector3(290, -125, 0);
        }
        else { targetVector = new Vector3(500, -125, 0); }

        // Each axis moves a fifth of the remaining gap and snaps once within 5 units. For example,
        // going from x 500 toward 290, frames give 458, then 424.4.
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
