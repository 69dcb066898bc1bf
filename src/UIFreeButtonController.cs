/*
 * Shows a free-gift button in menu state 3, with a countdown until the next gift, and grants coins
 * when it is clicked. Update picks a target position and lays out the child elements from
 * GameController's menuState, lastGift and currentSystemTime. FixedUpdate swings a pointing hand
 * every half second and eases the button toward that target. on_click sets clicked, which moves
 * the button parts aside and stops the hand, then adds coins, stamps the gift time and calls Save
 * on GameController. Menu state 1 clears clicked and restores the child layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFreeButtonController : MonoBehaviour {

    GameController gameController;
    RectTransform rectTransform;
    Vector3 targetVector;
    /// <summary>
    /// Seconds gathered since the hand last changed pose.
    /// </summary>
    float animateTimer;
    /// <summary>
    /// Records which of the two hand poses was set last.
    /// </summary>
    bool animateSwitch;

    Text moveText;
    Image moveCoinImage;
    Image moveButtonImage;
    Text movePlusText;
    Image handComponent;
    /// <summary>
    /// Set by on_click and cleared only in menu state 1. While it is true, the countdown leaves the
    /// label alone and the hand stops animating.
    /// </summary>
    bool clicked;

	// Use this for initialization
	void Start () {
        GameObject foundObject = GameObject.FindWithTag("GameController");
        if (foundObject != null)
        {
            gameController = foundObject.GetComponent<GameController>();
        }
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchoredPosition = new Vector3(250, -2000, 0);
        targetVector = new Vector3(250, -2000, 0);
        animateTimer = 0f;
        animateSwitch = false;
        // Each named child must exist under this object for these lookups to succeed.
        moveText = transform.Find("Text").GetComponent<Text>();
        moveCoinImage = transform.Find("CoinIcon").GetComponent<Image>();
        moveButtonImage = transform.Find("PointsAdButton").GetComponent<Image>();
        movePlusText = transform.Find("CoinPlusText").GetComponent<Text>();
        handComponent = transform.Find("Hand").GetComponent<Image>();
        clicked = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (gameController.menuState == 3)
        {
            float screenWidth = Screen.width;
            float screenHeight = Screen.height;
            float ratio = screenHeight / screenWidth;

            // Target height scales with height/width, e.g. ratio = 2 gives y -898.
            targetVector = new Vector3(250, ratio * -449, 0);
            // Within 30 minutes of the last gift, and while not clicked, the children are arranged
            // for the countdown. After a click this branch is skipped, so the label keeps the "+N"
            // written by on_click.
            if ((gameController.currentSystemTime - gameController.lastGift).TotalMinutes < 30 && !clicked)
            {
                // Text, coin, button and hand move to local x 1000, while the plus label comes to
                // x -550 to carry the countdown.
                moveText.transform.localPosition = new Vector3(1000, moveText.transform.localPosition.y, moveText.transform.localPosition.z);
                moveCoinImage.transform.localPosition = new Vector3(1000, moveCoinImage.transform.localPosition.y, moveCoinImage.transform.localPosition.z);
                moveButtonImage.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
                handComponent.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
                movePlusText.transform.localPosition = new Vector3(-550, movePlusText.transform.localPosition.y, movePlusText.transform.localPosition.z);

                // This is the time left until lastGift plus 30 minutes. For example, a gift 10
                // minutes 15 seconds ago leaves 19:45, and the label reads "Free gift in
                // 00:19:45".
                System.TimeSpan giftRemaining = gameController.lastGift.AddMinutes(30) - gameController.currentSystemTime;
                movePlusText.text = "Free gift in ";
                // Each part gets a leading zero below 10, so every field shows two digits.
                if (giftRemaining.Hours < 10)
                {
                    movePlusText.text += "0" + giftRemaining.Hours + ":";
                }
                else
                {
                    movePlusText.text += giftRemaining.Hours + ":";
                }
                if (giftRemaining.Minutes < 10)
                {
                    movePlusText.text += "0" + giftRemaining.Minutes + ":";
                }
                else
                {
                    movePlusText.text += giftRemaining.Minutes + ":";
                }
                if (giftRemaining.Seconds < 10)
                {
                    movePlusText.text += "0" + giftRemaining.Seconds;
                }
                else
                {
                    movePlusText.text += giftRemaining.Seconds;
                }
            }
        }
        else if (gameController.menuState == 1)
        {
            // State 1 restores the child layout, empties the label and clears clicked, so the
            // button can be used again.
            targetVector = new Vector3(250, -2000, 0);
            moveText.transform.localPosition = new Vector3(-690, -12, 0);
            moveCoinImage.transform.localPosition = new Vector3(-300, 0.5f, 0);
            moveButtonImage.transform.localPosition = new Vector3(0, 0, 0);
            handComponent.transform.localPosition = new Vector3(110, 80, 0);
            movePlusText.transform.localPosition = new Vector3(-2000, -20, 0);
            movePlusText.text = string.Empty;
            clicked = false;
        }
        else if (gameController.menuState == 0)
        {
            // In state 0 the button jumps, without easing, to its start position once
            // transitionCount reaches 59.
            if (gameController.transitionCount >= 59)
            {
                rectTransform.anchoredPosition = new Vector3(250, -2000, 0);
                targetVector = new Vector3(250, -2000, 0);
            }
        }
        else
        {
            // Every other state eases the button back to (250, -2000).
            targetVector = new Vector3(250, -2000, 0);
        }
    }

    private void FixedUpdate()
    {
        if (!clicked)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so the hand changes pose after
            // just over 0.5 s of fixed steps.
            animateTimer += Time.deltaTime;
            if (animateTimer > 0.5f)
            {
                if (!animateSwitch)
                {
                    animateSwitch = true;
                    handComponent.rectTransform.anchoredPosition = new Vector3(100, 80, 0f);
                    // Upright; the other pose sets a -25 degree tilt through eulerAngles.
                    handComponent.transform.rotation = Quaternion.identity;
                }
                else
                {
                    animateSwitch = false;
                    handComponent.rectTransform.anchoredPosition = new Vector3(120, 105, 0f);
                    handComponent.transform.eulerAngles = new Vector3(0, 0, -25f);
                }
                animateTimer = 0f;
            }
        }

        // No easing happens in state 0, where the button moves only through Update's jump.
        if (gameController.menuState != 0)
        {
            // Each axis moves a fifth of the remaining gap per step and snaps once within 5 units.
            // For example, going from y -2000 toward -898, the first step gives -1779.6.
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

    public void on_click()
    {
        clicked = true;
        moveText.transform.localPosition = new Vector3(1000, moveText.transform.localPosition.y, moveText.transform.localPosition.z);
        moveCoinImage.transform.localPosition = new Vector3(1000, moveCoinImage.transform.localPosition.y, moveCoinImage.transform.localPosition.z);
        moveButtonImage.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
        handComponent.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
        movePlusText.transform.localPosition = new Vector3(-550, movePlusText.transform.localPosition.y, movePlusText.transform.localPosition.z);

        // The gift is 10 coins, unless at most one clothing item is unlocked. In that case it tops
        // coinTotal up to 100, e.g. 40 coins gives 60. Any result of 0 or less becomes 1, so 150
        // coins gives 1.
        int giftCoins = 10;
        int capTotal = 0;
        // Counts the unlocked clothing entries.
        for (int i = 0; i < gameController.clothingUnlocks.Length; i++)
        {
            if (gameController.clothingUnlocks[i].unlocked)
            {
                capTotal++;
            }
        }

        if (capTotal <= 1)
        {
            giftCoins = 100 - gameController.coinTotal;
        }

        if (giftCoins <= 0)
        {
            giftCoins = 1;
        }
        
        movePlusText.text = "+" + giftCoins;
        // The coin total and the gift time are both updated before Save is called.
        gameController.coinTotal += giftCoins;
        gameController.update_coin_total();
        gameController.lastGift = gameController.currentSystemTime;
        gameController.Save();
    }
}
