/*
 * Shows the item won from the big chest. While the game controller's menuState is 8 and the big
 * chest component reports triggerChestEnding, it fills the label and icon from lastUnlock and
 * slides up from below; otherwise it rests at y 500. Start caches the controller, the label, the
 * ItemIcon child image and the big chest component. FixedUpdate eases toward the chosen target
 * each fixed step. setItemStuff limits the fill to once per visit to state 8.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIChestItemController : MonoBehaviour {

    GameController gameController;

    public GameObject gBigChest;
    UIBigChestButtonController gBigChestComponent;

    public Sprite treatSprite;
    public Sprite ballSprite;
    public Sprite shrinkRaySprite;

    Text localText;
    Image itemImageChild;
    RectTransform rectTransform;
    Vector3 targetVector;
    /// <summary>
    /// Cleared whenever state 8 is left, so the next chest opening refills the label.
    /// </summary>
    bool setItemStuff;

    // Use this for initialization
    void Start () {
        GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        
        localText = GetComponent<Text>();
        itemImageChild = transform.Find("ItemIcon").GetComponent<Image>();
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(0, 500f, 0);
        targetVector = new Vector3(0, 500f, 0);

        gBigChestComponent = gBigChest.GetComponent<UIBigChestButtonController>();

        setItemStuff = false;
    }
    
    // Update is called once per frame
    void Update () {
        
    }
    
    void FixedUpdate() {
        if (gameController.menuState == 8) {
            targetVector = new Vector3(0, 500, 0);
            if (gBigChestComponent.triggerChestEnding == true) {
                if (setItemStuff == false) {
                    // The -(0.75 × height) target is used for one step only. On a 1920 pixel high
                    // screen it aims at -1440 and moves from -700 to -848, then the next step
                    // switches to the ratio target.
                    rectTransform.anchoredPosition = new Vector3(0, -700f, 0);
                    targetVector = new Vector3(0, -(Screen.height * .75f), 0);
                    // A lastUnlock above -1 picks a clothingUnlocks entry, and -2 to -4 pick fixed
                    // sprites. Any other value leaves the label as it was.
                    if (gameController.lastUnlock > -1) {
                        localText.text = gameController.clothingUnlocks[gameController.lastUnlock].unlockName + " Unlocked!";
                        itemImageChild.sprite = gameController.clothingUnlocks[gameController.lastUnlock].clothingIcon;
                    } else if (gameController.lastUnlock == -2) {
                        localText.text = "Speed Up Treat";
                        itemImageChild.sprite = treatSprite;
                    } else if (gameController.lastUnlock == -3) {
                        localText.text = "Maximum Corgiplier Ball";
                        itemImageChild.sprite = ballSprite;
                    } else if (gameController.lastUnlock == -4) {
                        localText.text = "Enemy Shrink Ray";
                        itemImageChild.sprite = shrinkRaySprite;
                    }
                    setItemStuff = true;
                } else {
                    float screenWidth = Screen.width;
                    float screenHeight = Screen.height;
                    // A 1080 by 1920 portrait screen gives a ratio of about 1.78, putting the
                    // resting target near -667.
                    float ratio = screenHeight / screenWidth;
                    targetVector = new Vector3(0, ratio * -375f, 0);
                }
                
            }
        } else {
            targetVector = new Vector3(0, 500f, 0);
            setItemStuff = false;
        }
        
        // Each axis closes a fifth of the gap per fixed step and snaps once within 5 units.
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
