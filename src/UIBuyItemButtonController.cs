/*
 * Drives one shop row button for the clothing entry at itemID. Outside menuState 6 it hides
 * itself, and in state 6 it also hides while more than 100 pixels beyond the screen edges. It
 * blocks clicks while the shared scroll rect moves fast vertically. A click on an affordable item
 * switches the game controller to state 9 and opens the confirm prompt for itemID. Once the entry
 * is unlocked, the row replaces itself with a toggle button built from gToggleItemButton and
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UIBuyItemButtonController : MonoBehaviour {

GameController gameController;

    /// <summary>
    /// This is an index into gameController.clothingUnlocks. Values at or past the array length are
    /// treated as not buyable and never turn into a toggle.
    /// </summary>
    public int itemID;

    public GameObject gToggleItemButton;

    public Sprite darkButton;
    public Sprite brightButton;
    
    Button buttonComponent;

    // Use this for initialization
    void Start () {
        GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        
        buttonComponent = GetComponent<Button>();
        buttonComponent.onClick.AddListener (() => { click_shell(); } );
    }
    
    // Update is called once per frame
    void Update () {
        // A vertical scroll speed beyond 100 in either direction disables the button, so dragging
        // through the list does not also press it; click_shell repeats the same check.
        if (gameController.gScrollRect.velocity.y > 100) {
            buttonComponent.enabled = false;
        } else if (gameController.gScrollRect.velocity.y < -100) {
            buttonComponent.enabled = false;
        } else {
            buttonComponent.enabled = true;
        }

        if (gameController.menuState == 6) {
            bool showSprite = true;
            
            // Rows more than 100 pixels above the top or below the bottom of the screen hide all
            // their graphics.
            if (transform.position.y > Screen.height + 100 || transform.position.y < -100) {
                showSprite = false;
            }

            Text childText = transform.Find("ButtonText").GetComponent<Text>();
            childText.enabled = showSprite;

            Text childCoinText = transform.Find("CoinText").GetComponent<Text>();
            childCoinText.enabled = showSprite;

            Image childCoinIcon = transform.Find("CoinIcon").GetComponent<Image>();
            childCoinIcon.enabled = showSprite;

            Image childIcon = transform.Find("ItemIcon").GetComponent<Image>();
            childIcon.enabled = showSprite;
            
            Image imageComponent = GetComponent<Image>();
            imageComponent.enabled = showSprite;
            Button buttonComponent = GetComponent<Button>();
            // This is the same Button the field holds. Combining it with its current state keeps
            // the scroll-speed block set above.
            buttonComponent.enabled = showSprite && buttonComponent.enabled;

            // The return skips the rest of this Update once this row has asked to be destroyed.
            if (itemID < gameController.clothingUnlocks.Length && gameController.clothingUnlocks[itemID].unlocked == true) {
                change_to_toggle();
                return;
            }
        } else {
            Text childText = transform.Find("ButtonText").GetComponent<Text>();
            childText.enabled = false;

            Text childCoinText = transform.Find("CoinText").GetComponent<Text>();
            childCoinText.enabled = false;

            Image childCoinIcon = transform.Find("CoinIcon").GetComponent<Image>();
            childCoinIcon.enabled = false;

            Image childIcon = transform.Find("ItemIcon").GetComponent<Image>();
            childIcon.enabled = false;
            
            Image imageComponent = GetComponent<Image>();
            imageComponent.enabled = false;
            Button buttonComponent = GetComponent<Button>();
            buttonComponent.enabled = false;

            // The sprite is only chosen while the row is hidden. It reappears in state 6 dark when
            // coins fall short of coinPrice, and bright otherwise, including for an out-of-range
            // itemID.
            if (itemID < gameController.clothingUnlocks.Length && gameController.coinTotal < gameController.clothingUnlocks[itemID].coinPrice) {
                imageComponent.sprite = darkButton;
            } else {
                imageComponent.sprite = brightButton;
            }
        }
    }

    public void change_to_toggle () {
        GameObject instanceToggleButton = Instantiate(gToggleItemButton);
        // The toggle goes on the same scroll layer at x 110, at this row's local y, scaled to 0.7.
        instanceToggleButton.transform.SetParent(gameController.gScrollMenuLayer.transform);
        RectTransform rectTransform = instanceToggleButton.GetComponent<RectTransform>();
        rectTransform.transform.localPosition = new Vector3(110, this.transform.localPosition.y, 0);
        rectTransform.transform.localScale = new Vector3(0.7f,0.7f,1);
        
        Text childText = instanceToggleButton.transform.Find("ButtonText").GetComponent<Text>();
        childText.text = gameController.clothingUnlocks[itemID].unlockName;

        Image childIcon = instanceToggleButton.transform.Find("ItemIcon").GetComponent<Image>();
        childIcon.sprite = gameController.clothingUnlocks[itemID].clothingIcon;

        FixScrollRect childScrollRect = instanceToggleButton.GetComponent<FixScrollRect>();
        // Links the toggle's FixScrollRect to the same scroll rect that the buy rows check for
        // speed.
        childScrollRect.MainScroll = gameController.gScrollRect;

        UIToggleItemButtonController childToggleComponent = instanceToggleButton.GetComponent<UIToggleItemButtonController>();
        childToggleComponent.itemID = itemID;

        // This row is destroyed only after the toggle has been given the name, icon and itemID.
        Destroy(gameObject);
    }

    public void click_shell() {
        if (gameController.gScrollRect.velocity.y > 100) {
            return;
        } else if (gameController.gScrollRect.velocity.y < -100) {
            return;
        }

        // An out-of-range itemID or too few coins ignores the click; with 40 coins and a price of
        // 50, nothing happens.
        if (itemID >= gameController.clothingUnlocks.Length || gameController.coinTotal < gameController.clothingUnlocks[itemID].coinPrice) {
            return;
        }

        // The state change comes before the prompt is set for itemID.
        gameController.menu_state_9();
        gameController.set_confirm_prompt(itemID);
    }
}
