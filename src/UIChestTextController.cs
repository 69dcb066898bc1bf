/*
 * Raises this chest text to a height scaled by the screen's aspect ratio while the game
 * controller's menuState is 8, and keeps it at y -500 otherwise. Once the big chest component
 * reports triggerChestOpening, the text is forced back to -500 every fixed step, so it stays
 * hidden while the chest opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIChestTextController : MonoBehaviour {
    
    public GameObject gBigChest;
    UIBigChestButtonController gBigChestComponent;

    GameController gameController;

    Text localText;
    
    RectTransform rectTransform;
    Vector3 targetVector;
    
    // Use this for initialization
    void Start () {
        GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        
        localText = GetComponent<Text>();
        rectTransform = GetComponent<RectTransform>();
        // Starts hidden at -500, the same as the resting target.
        rectTransform.anchoredPosition = new Vector3(0, -500f, 0);
        targetVector = new Vector3(0, -500f, 0);

        gBigChestComponent = gBigChest.GetComponent<UIBigChestButtonController>();
    }
    
    // Update is called once per frame
    void Update () {
        
    }
    
    void FixedUpdate() {
        if (gameController.menuState == 8) {
            float screenWidth = Screen.width;
            float screenHeight = Screen.height;
            // The ratio is height over width, so 1080 by 1920 gives about 1.78 and a target of
            // about 331.
            float ratio = screenHeight / screenWidth;
            targetVector = new Vector3(0, ratio * 186, 0);
        } else {
            targetVector = new Vector3(0, -500, 0);
        }

        if (gBigChestComponent.triggerChestOpening == true) {
            // Setting the position as well as the target makes this an instant jump rather than an
            // eased slide.
            rectTransform.anchoredPosition = new Vector3(0, -500, 0);
            targetVector = new Vector3(0, -500, 0);
        }
        
        // Moves a fifth of the remaining gap per step and snaps once within 5 units; from -500
        // toward 331 the first step is about 166.
        if (rectTransform.anchoredPosition.x < targetVector.x - 5 || rectTransform.anchoredPosition.x > targetVector.x + 5) {
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + ((targetVector.x - rectTransform.anchoredPosition.x) / 5), rectTransform.anchoredPosition.y, 0);
        } else {
            rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
        }
        
        if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5) {
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + ((targetVector.y - rectTransform.anchoredPosition.y) / 5), 0);
        } else {
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
        }
    }
}
