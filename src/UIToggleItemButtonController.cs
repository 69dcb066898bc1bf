/*
 * Drives one owned item's row in the scrolling shop. It toggles the item through
 * gameController.toggle_item when clicked, shows whether the item is on, and hides its parts when
 * off screen or outside the shop state. While the item is locked, it swaps itself for a buy
 * button. Update runs every frame and may call change_to_buy, which clones gBuyItemButton into the
 * scroll layer and destroys this row; click_shell is the Button listener added in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIToggleItemButtonController : MonoBehaviour {

    private GameController gameController;
    /// <summary>
    /// Index into gameController.clothingUnlocks; it also fixes the buy button's row height in
    /// change_to_buy.
    /// </summary>
    public int itemID;
    public GameObject gBuyItemButton;

    private Button buttonComponent;

    void Start () {
	    GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        buttonComponent = GetComponent<Button>();
        buttonComponent.onClick.AddListener(() => { click_shell(); });
    }

    void Update () {
        // avoid clicking while scrolling
        Vector2 currentVel = gameController.gScrollRect.velocity;
        // Vertical scroll speed beyond 100 in either direction disables the Button, so a drag over
        // the list does not trigger it.
        if (currentVel.y > 100) {
            buttonComponent.enabled = false;
        }
        else if (gameController.gScrollRect.velocity.y < -100) {
            buttonComponent.enabled = false;
        } else {
            buttonComponent.enabled = true;
        }

        if (gameController.menuState == 6) { // in shop menu
            // clamp to screen
            bool showSprite = true;
            // Rows more than 100 pixels above or below the screen, by world y, have their text,
            // icon and graphic hidden.
            if (transform.position.y > Screen.height + 100 || transform.position.y < -100) {
                showSprite = false;
            }
            Text buttonText = transform.Find("ButtonText").GetComponent<Text>();
            buttonText.enabled = showSprite;
            Text toggleText = transform.Find("ToggleText").GetComponent<Text>();
            toggleText.enabled = showSprite;
            Image iconSprite = transform.Find("ItemIcon").GetComponent<Image>();
            iconSprite.enabled = showSprite;
            Image graphicImage = GetComponent<Image>();
            graphicImage.enabled = showSprite;
            Button buttonButton = GetComponent<Button>();
            // Combined with the scroll check above, so the button works only when visible and the
            // list is nearly still.
            buttonButton.enabled = showSprite && buttonButton.enabled;

            if (itemID < gameController.clothingUnlocks.Length) {
                // change to buy version if is still locked
                if (!gameController.clothingUnlocks[itemID].unlocked) {
                    change_to_buy();
                }

                // change text
                if (!gameController.clothingUnlocks[itemID].toggledOn) {
                    toggleText.text = "Toggled: Off";
                } else {
                    toggleText.text = "Toggled: On";
                }
            }
        } else {
            // disable components during offscreen
            Text buttonText = transform.Find("ButtonText").GetComponent<Text>();
            buttonText.enabled = false;
            Text toggleText = transform.Find("ToggleText").GetComponent<Text>();
            toggleText.enabled = false;
            Image iconSprite = transform.Find("ItemIcon").GetComponent<Image>();
            iconSprite.enabled = false;
            Image graphicImage = GetComponent<Image>();
            graphicImage.enabled = false;
            Button buttonButton = GetComponent<Button>();
            buttonButton.enabled = false;
        }
    }

    public void change_to_buy() {
        // instantiate a new buy item button in same spot
        GameObject newButton = Instantiate(gBuyItemButton);
        newButton.transform.SetParent(gameController.gScrollMenuLayer.transform);
        RectTransform rectTransform = newButton.GetComponent<RectTransform>();
        // Rows are 200 apart and centred on the layer. With 5 items, item 2 sits at -500 + 400 +
        // 100 = 0, item 0 at -400 and item 4 at 400.
        rectTransform.transform.localPosition = new Vector3(-110, -(gameController.clothingUnlocks.Length * 200 / 2) + (itemID * 200) + 100, 0);
        rectTransform.transform.localScale = new Vector3(0.7f, 0.7f, 1);

        // set relevant shop items on the new button
        Text buttonName = newButton.transform.Find("ButtonText").GetComponent<Text>();
        buttonName.text = gameController.clothingUnlocks[itemID].unlockName;
        Text coinText = newButton.transform.Find("CoinText").GetComponent<Text>();
        coinText.text = gameController.clothingUnlocks[itemID].coinPrice + "";
        Image iconSprite = newButton.transform.Find("ItemIcon").GetComponent<Image>();
        iconSprite.sprite = gameController.clothingUnlocks[itemID].clothingIcon;

        // hook the new button up to the scroll view and item
        FixScrollRect fixScrollRect = newButton.GetComponent<FixScrollRect>();
        fixScrollRect.MainScroll = gameController.gScrollRect;
        UIBuyItemButtonController buyItemButtonController = newButton.GetComponent<UIBuyItemButtonController>();
        buyItemButtonController.itemID = itemID;

        // destroy this object
        Destroy(gameObject);
    }

    public void click_shell() {
        // avoid clicking while scrolling
        Vector2 currentVel = gameController.gScrollRect.velocity;
        // Repeats the speed limit of 100 from Update, so a click during a fast scroll does
        // nothing.
        if (currentVel.y > 100) {
            return;
        }
        else if (gameController.gScrollRect.velocity.y < -100) {
            return;
        }

        gameController.toggle_item(itemID);
    }
}
