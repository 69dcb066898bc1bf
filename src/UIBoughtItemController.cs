/*
 * Shows the name and icon of the item just bought. It slides this label in from below while the
 * game controller's menuState is 9 and the confirm button component reports triggerBought, and
 * parks it at y 500 otherwise. Start caches the controller, the label Text, the child ItemIcon
 * image and the confirm component. FixedUpdate picks a target each fixed step and eases the
 * anchored position toward it. The setItemStuff flag makes the text and icon fill once per visit
 * to state 9.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBoughtItemController : MonoBehaviour {
    
    GameController gameController;

    public GameObject gConfirmButton;
    UIConfirmButtonController gConfirmComponent;

    public Sprite treatSprite;
    public Sprite ballSprite;
    public Sprite shrinkRaySprite;

    Text localText;
    Image itemImageChild;
    RectTransform rectTransform;
    Vector3 targetVector;
    /// <summary>
    /// True once the label has been filled during the current stay in state 9; it is cleared
    /// whenever that state is left, so the next purchase refills it.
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
        // Starts at the same y 500 as the resting target, so nothing moves until state 9 brings a
        // purchase.
        rectTransform.anchoredPosition = new Vector3(0, 500f, 0);
        targetVector = new Vector3(0, 500f, 0);

        gConfirmComponent = gConfirmButton.GetComponent<UIConfirmButtonController>();

        setItemStuff = false;
    }
    
    // Update is called once per frame
    void Update () {
        
    }
    
    void FixedUpdate() {
        if (gameController.menuState == 9) {
            targetVector = new Vector3(0, 500, 0);
            if (gConfirmComponent.triggerBought == true) {
                if (setItemStuff == false) {
                    // On the first purchased step it jumps below the screen and aims at -600. The
                    // next step swaps in the ratio target, so -600 steers only one step, moving
                    // from -700 by 20 to -680.
                    rectTransform.anchoredPosition = new Vector3(0, -700f, 0);
                    targetVector = new Vector3(0, -600, 0);
                    // A lastUnlock above -1 indexes clothingUnlocks, and -2, -3 and -4 pick the
                    // fixed consumable sprites. Any other value keeps the previous text and
                    // sprite.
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
                    // The ratio is height over width, so a 1080 by 1920 portrait screen gives
                    // about 1.78 and a resting target of about -779.
                    float ratio = screenHeight / screenWidth;
                    targetVector = new Vector3(0, ratio * -438f, 0);
                }
                
            }
        } else {
            targetVector = new Vector3(0, 500f, 0);
            setItemStuff = false;
        }
        
        // Each axis moves a fifth of the remaining gap per fixed step and snaps to the target once
        // within 5 units; from -680 toward -779 the first y step is about -20.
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
