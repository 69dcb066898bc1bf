/*
 * Eases an item button from y 500 down to a height set by the screen's aspect ratio, but only in
 * menu state 9. It stays at y 500 in other states, and also when its itemID equals
 * GameController's lastUnlock. FixedUpdate chooses the target and moves a fifth of the remaining
 * gap per axis on each physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItemButtonShellController : MonoBehaviour
{

    GameController gameController;
    RectTransform rectTransform;
    public int itemID;
    Vector3 targetVector;
    

    // Use this for initialization
    void Start () {
        GameObject foundObject = GameObject.FindWithTag("GameController");
        if (foundObject != null)
        {
            gameController = foundObject.GetComponent<GameController>();
        }
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(-100, 500, 0);
        targetVector = new Vector3(-100, 500, 0);
        // Resets itemID to 0, replacing any value set before Start runs.
        itemID = 0;
    }

    // Update is called once per frame
    void Update () {
		
	}

    private void FixedUpdate()
    {
        if (gameController.menuState == 9)
        {
            float screenWidth = Screen.width;
            float screenHeight = Screen.height;
            float ratio = screenHeight / screenWidth;
            
            // Height scales with height/width, e.g. ratio = 2 gives y -556.
            targetVector = new Vector3(-100, ratio * -278, 0);
            // With itemID 0 and lastUnlock 0, the button stays at y 500 even in state 9.
            if (gameController.lastUnlock == itemID)
            {
                targetVector = new Vector3(-100, 500, 0);
            }
        }
        else { targetVector = new Vector3(-100, 500, 0); }

        // Each axis snaps once within 5 units. For example, going from y 500 toward -556, the
        // first step gives 288.8.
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
