/*
 * Eases a button between anchored positions (0, -1000) and (0, -200), holding the higher spot only
 * while GameController's menuState is 4. Start finds the controller by tag and places the button
 * at the lower spot. FixedUpdate picks the target on every physics step and moves toward it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItemStoreButtonController : MonoBehaviour {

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
        rectTransform.anchoredPosition = new Vector3(0, -1000, 0);
        // Position and target start equal, so the button rests until menuState becomes 4.
        targetVector = new Vector3(0, -1000, 0);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void FixedUpdate()
    {
        if (gameController.menuState == 4)
        {
            targetVector = new Vector3(0, -200, 0);
        }
        else { targetVector = new Vector3(0, -1000, 0); }

        // Each axis moves a fifth of the remaining gap per step and snaps once within 5 units. For
        // example, going from y -1000 toward -200, the first step lands at -840, then -712.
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
