/*
 * Eases a logo to y -200 in menu states 0 and 1, and to y 200 in every other state. Start finds
 * GameController by tag and places the logo at y 200. FixedUpdate picks the target from menuState
 * on every physics step and moves a fifth of the remaining gap per axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILogoController : MonoBehaviour {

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
        // Starting at y 200 means that in states 0 and 1 the logo slides down from its upper spot.
        rectTransform.anchoredPosition = new Vector3(0, 200, 0);
        targetVector = new Vector3(0, -250, 0);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void FixedUpdate()
    {
        if (gameController.menuState == 0 || gameController.menuState == 1)
        {
            targetVector = new Vector3(0, -200, 0);
        }
        else
        {
            targetVector = new Vector3(0, 200, 0);
        }

        // Each axis snaps once within 5 units. For example, going from y 200 toward -200, the
        // first step gives 120, then 56.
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
