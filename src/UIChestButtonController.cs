/*
 * Runs the small chest button. At 100 coins or more it shows the bright open-chest sprite and
 * wobbles; below that it shows the dark sprite and how many coins are missing. Each fixed step it
 * also picks a position from the game controller's menuState (1, 3 or any other value) and eases
 * toward it. Start places it at (500, -525) and caches the Image and the SmallChestText child.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UIChestButtonController : MonoBehaviour {

    GameController gameController;

    public Sprite brightOpenChest;
    public Sprite darkOpenChest;

    RectTransform rectTransform;
    Vector3 targetVector;

    Image imageComponent;
    Text childText;

    /// <summary>
    /// Counts time between wobbles; the two switches track the three rotation phases.
    /// </summary>
    float animationTimer;
    bool animationSwitchA;
    bool animationSwitchB;

    // Use this for initialization
    void Start () {
        GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }

        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(500, -525f, 0);
        targetVector = new Vector3(500, -525f, 0);

        imageComponent = GetComponent<Image>();
        childText = transform.Find("SmallChestText").GetComponent<Text>();

        animationTimer = 0;
        animationSwitchA = false;
        animationSwitchB = false;
    }

    // Update is called once per frame
    void Update () {

    }

    void FixedUpdate() {
        if (gameController.coinTotal >= 100) {
            imageComponent.sprite = brightOpenChest;
            childText.text = string.Empty;

            //animation
            animationTimer += Time.deltaTime;
            if (animationTimer > 1.3) {
                // Phase one tilts 8 degrees per step: 8, 16, 24. Since 24 lies between 19 and 31,
                // phase two starts.
                if (animationSwitchA == false && animationSwitchB == false) {
                    rectTransform.eulerAngles = new Vector3(0, 0, rectTransform.eulerAngles.z + 8);
                    if (rectTransform.eulerAngles.z > 19 && rectTransform.eulerAngles.z < 31) {
                        animationSwitchA = true;
                    }
                } else if (animationSwitchA == true && animationSwitchB == false) {
                    // Phase two tilts back through 16, 8 and 0, after which eulerAngles reads 352
                    // and 344. At 336, which lies between 329 and 341, phase three starts.
                    rectTransform.eulerAngles = new Vector3(0, 0, rectTransform.eulerAngles.z - 8);
                    if (rectTransform.eulerAngles.z > 329 && rectTransform.eulerAngles.z < 341) {
                        animationSwitchB = true;
                    }
                } else if (animationSwitchA == true && animationSwitchB == true) {
                    // Phase three tilts forward through 344 and 352 until the angle wraps to about
                    // 0. That resets the timer and both switches and zeroes the rotation.
                    rectTransform.eulerAngles = new Vector3(0, 0, rectTransform.eulerAngles.z + 8);
                    if (rectTransform.eulerAngles.z >= 0 && rectTransform.eulerAngles.z < 11) {
                        animationTimer = 0;
                        animationSwitchA = false;
                        animationSwitchB = false;
                        rectTransform.eulerAngles = new Vector3(0, 0, 0);
                        rectTransform.rotation = Quaternion.identity;
                    }
                }
            }
        } else {
            imageComponent.sprite = darkOpenChest;
            // With 37 coins the text reads Need 63 More Coins!
            int coinsNeeded = 100 - gameController.coinTotal;
            if (coinsNeeded < 0) {
                coinsNeeded = 0;
            }
            childText.text = "Need " + coinsNeeded + " More Coins!";

            //animation
            rectTransform.rotation = Quaternion.identity;
        }

        // States 1 and 3 share y 140 at different x values; every other state parks the button at
        // (220, -220).
        if (gameController.menuState == 1) {
            targetVector = new Vector3(-110, 140f, 0);
        } else if (gameController.menuState == 3) {
            targetVector = new Vector3(-390, 140f, 0);
        } else {
            targetVector = new Vector3(220, -220, 0);
        }
            
        // Each axis closes a fifth of the gap per step and snaps once within 5 units.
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
