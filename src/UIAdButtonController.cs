/*
 * Shows a rewarded-ad button that eases up from below the screen in menu state 3, plays a Unity
 * Ads video when clicked, and on a finished ad adds coins to the shared GameController and starts
 * a cooldown. Update picks the target position and the cooldown layout from
 * GameController.menuState. FixedUpdate eases the RectTransform towards that target and animates
 * the hand. HandleShowResult writes coins, lastAd and adIncriment back to GameController before
 * saving. The clicked flag ties these together: it blocks repeated clicks, stops the hand
 * animation and keeps the reward text on show until menu state 1 clears it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class UIAdButtonController : MonoBehaviour
{
	/// <summary>
	/// Found by the "GameController" tag in Start; the other methods read it without a null check,
	/// so the tagged object must exist.
	/// </summary>
	private GameController gameController;
	private RectTransform rectTransform;
	/// <summary>
	/// Position that FixedUpdate eases anchoredPosition towards; y -2000 parks the button below the
	/// screen.
	/// </summary>
	private Vector3 targetVector;
	/// <summary>
	/// Time since the hand last changed pose, and which of the two poses comes next.
	/// </summary>
	private float animateTimer;
	private bool animateSwitch;
	private Text moveText;
	private Image moveCoinImage;
	private Image moveButtonImage;
	private Text movePlusText;
	private Image handComponent;
	/// <summary>
	/// Set on click and cleared only when menuState returns to 1.
	/// </summary>
	private bool clicked;
    
    // Start is called before the first frame update
    void Start()
    {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		
		rectTransform = gameObject.GetComponent<RectTransform>();
		
		// Starts parked with the target equal to the position, so nothing moves until Update picks
		// a new target.
		rectTransform.anchoredPosition = new Vector3(250, -2000, 0);
		targetVector = new Vector3(250, -2000, 0);
		
		animateTimer = 0.0f;
		animateSwitch = false;
		
		// Children are looked up by name; if any of them is missing, GetComponent is called on
		// null and Start throws.
		moveText = this.transform.Find("Text").GetComponent <Text>();
		moveCoinImage = this.transform.Find("CoinIcon").GetComponent <Image>();
		moveButtonImage = this.transform.Find("PointsAdButton").GetComponent <Image>();
		movePlusText = this.transform.Find("CoinPlusText").GetComponent <Text>();
		handComponent = this.transform.Find("Hand").GetComponent <Image>();
		
		clicked = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameController.menuState == 3)
        {
			float screenWidth, screenHeight, ratio;
			
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			// The height-to-width ratio scales the on-screen y, so the button sits lower on taller
			// screens. On 1080x1920 the ratio is about 1.78 and the target y is about -611.
			ratio = screenHeight / screenWidth;
		
			targetVector = new Vector3(250, (ratio * -344), 0);
			
			// The cooldown is 15 minutes times adIncriment, so with adIncriment 2 the countdown
			// shows for 30 minutes after lastAd. While clicked is set this branch is skipped,
			// which keeps the reward text written by HandleShowResult visible.
			if ((gameController.currentSystemTime - gameController.lastAd).TotalMinutes < (15 * gameController.adIncriment) && !clicked)
			{
				// Shifts the button parts to x 1000 and brings the countdown text to x -550, so
				// the countdown replaces the button.
				moveText.transform.localPosition = new Vector3(1000, moveText.transform.localPosition.y, moveText.transform.localPosition.z);
				moveCoinImage.transform.localPosition = new Vector3(1000, moveCoinImage.transform.localPosition.y, moveCoinImage.transform.localPosition.z);
				moveButtonImage.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
				handComponent.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
				movePlusText.transform.localPosition = new Vector3(-550, movePlusText.transform.localPosition.y, movePlusText.transform.localPosition.z);
				
				DateTime lastAdPlusLock = gameController.lastAd;
				lastAdPlusLock = lastAdPlusLock.AddMinutes(15 * gameController.adIncriment);
				// Time left until lastAd plus the cooldown.
				TimeSpan adRemaining = lastAdPlusLock - gameController.currentSystemTime;
				
				movePlusText.text = "Watch again in ";
				
				// Hours, Minutes and Seconds are each padded to two digits, so 1 h 5 min 9 s reads
				// "Watch again in 01:05:09". Hours is the TimeSpan's hours component, without
				// whole days.
				if (adRemaining.Hours < 10)
				{
					movePlusText.text = movePlusText.text + "0" + (adRemaining.Hours).ToString() + ":";
				}
				else
				{
					movePlusText.text = movePlusText.text + (adRemaining.Hours).ToString() + ":";
				}
				
				if (adRemaining.Minutes < 10)
				{
					movePlusText.text = movePlusText.text + "0" + (adRemaining.Minutes).ToString() + ":";
				}
				else
				{
					movePlusText.text = movePlusText.text + (adRemaining.Minutes).ToString() + ":";
				}
				
				if (adRemaining.Seconds < 10)
				{
					movePlusText.text = movePlusText.text + "0" + (adRemaining.Seconds).ToString();
				}
				else
				{
					movePlusText.text = movePlusText.text + (adRemaining.Seconds).ToString();
				}
			}
		}
		else if (gameController.menuState == 1)
		{
			// Menu state 1 parks the button and restores every child to its normal layout, undoing
			// the cooldown layout. Clearing clicked here is what re-enables clicks and the hand
			// animation.
			targetVector = new Vector3(250, -2000, 0);
			
			moveText.transform.localPosition = new Vector3(-690, -12, 0);
			moveCoinImage.transform.localPosition = new Vector3(-300, 0.5f, 0);
			moveButtonImage.transform.localPosition = new Vector3(0, 0, 0);
			handComponent.transform.localPosition = new Vector3(110, 80, 0);
			movePlusText.transform.localPosition = new Vector3(-2000, -20, 0);
			movePlusText.text = "";
			
			clicked = false;
		}
        else if (gameController.menuState == 0)
        {
        		// In menu state 0, FixedUpdate does not move the button, so once transitionCount
        		// reaches 59 it is placed off screen directly rather than eased.
        		if (gameController.transitionCount >= 59)
        		{
					rectTransform.anchoredPosition = new Vector3(250, -2000, 0);
					targetVector = new Vector3(250, -2000, 0);
				}
		}
        else
        {
        		targetVector = new Vector3(250, -2000, 0);
		}
    }
    
    void FixedUpdate()
    {
    		if (!clicked)
    		{
    			// Inside FixedUpdate, Time.deltaTime is the fixed step, so the hand changes pose
    			// about every half second.
    			animateTimer = animateTimer + Time.deltaTime;
    		
    			if (animateTimer > 0.5)
    			{
					if (animateSwitch == false)
					{
						animateSwitch = true;
						
						// The two poses alternate: upright at (100,80), and tilted -25 degrees at
						// (120,105).
						handComponent.rectTransform.anchoredPosition = new Vector3(100, 80, 0);
						handComponent.rectTransform.rotation = Quaternion.identity;
					}
					else if (animateSwitch == true)
					{
						animateSwitch = false;
						
						handComponent.rectTransform.anchoredPosition = new Vector3(120, 105, 0);
						handComponent.rectTransform.eulerAngles = new Vector3 (0f, 0f, -25f);
					}
					
					animateTimer = 0.0f;
				}
    		}    
    
    		if (gameController.menuState!= 0)
    		{
				// Each axis moves a fifth of its remaining distance per fixed step and snaps once
				// within 5 units. From x 0 towards 100 it goes 20, 36, 48.8 and so on.
				if (rectTransform.anchoredPosition.x < targetVector.x - 5 || rectTransform.anchoredPosition.x > targetVector.x + 5)
				{
					float diffVectorX = targetVector.x - rectTransform.anchoredPosition.x;
				
					float addVectorX = diffVectorX / 5;

					rectTransform.anchoredPosition = new Vector3((rectTransform.anchoredPosition.x + addVectorX), rectTransform.anchoredPosition.y, 0);
				}
				else
				{
					rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
				}
			
				if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5)
				{
					float diffVectorY = targetVector.y - rectTransform.anchoredPosition.y;
				
					float addVectorY = (diffVectorY) / 5;

					rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + addVectorY, 0);
				}
				else
				{
					rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
				}
			}
    }
    
    public void on_click()
    {
		// clicked is set even when no ad was ready, so the button stays inert until menu state 1
		// clears it.
		if (!clicked)
		{
			ShowRewardedAd ();
			clicked = true;
		}
    }
    
    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
        
        // The ad plays only when the "rewardedVideo" placement is ready. Game time is paused only
        // if it was running at scale 1, and HandleShowResult sets it back to 1.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
            
            if (Time.timeScale == 1)
            {
            		Time.timeScale = 0;
            }
        }
    }
    
    /// <summary>
    /// Runs for any ShowResult and restores the time scale; only a finished ad grants coins and
    /// starts the cooldown.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
        
        if (result != ShowResult.Finished)
        {
            return;
        }
    
		moveText.transform.localPosition = new Vector3(1000, moveText.transform.localPosition.y, moveText.transform.localPosition.z);
		moveCoinImage.transform.localPosition = new Vector3(1000, moveCoinImage.transform.localPosition.y, moveCoinImage.transform.localPosition.z);
		moveButtonImage.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
		handComponent.transform.localPosition = new Vector3(1000, moveButtonImage.transform.localPosition.y, moveButtonImage.transform.localPosition.z);
		movePlusText.transform.localPosition = new Vector3(-550, movePlusText.transform.localPosition.y, movePlusText.transform.localPosition.z);
		
		// The reward is a fixed 30 coins, shown as "+30" in the text moved into view above.
		int moveCoins = 30;
		
		if (moveCoins <= 0)
		{
			moveCoins = 1;
		}
		
		movePlusText.text = "+" + moveCoins;
		
		// Adds the coins to the shared total, then calls update_coin_total after the change.
		gameController.coinTotal = gameController.coinTotal + moveCoins;
		gameController.update_coin_total();
		
		// Starts the cooldown from now and changes the next one: adIncriment counts up and wraps
		// to 1 past adIncrimentLimit. With a limit of 3 and a start at 1, successive finished ads
		// give cooldowns of 30, 45, then 15 minutes.
		gameController.lastAd = gameController.currentSystemTime;
		gameController.adIncriment = gameController.adIncriment + 1;
		if (gameController.adIncriment > gameController.adIncrimentLimit)
		{
			gameController.adIncriment = 1;
		}

		// Save is called last, after the coin and cooldown fields are written.
		gameController.Save ();
    }
}
