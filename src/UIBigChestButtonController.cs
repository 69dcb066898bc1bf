/*
 * Drives a chest button that slides in during menu state 8 and wobbles while coinTotal is above
 * 100. On click it calls GameController.give_loot and plays a squash-and-stretch opening before
 * showing an open-chest sprite chosen by the rarity of the last unlock. triggerChestOpening and
 * triggerChestEnding select which animation runs. animationSwitchA/B step through the wobble
 * phases and C/D through the opening phases. Leaving menu state 8 resets the sprite and the
 * opening flags, so the next visit starts with a closed chest.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBigChestButtonController : MonoBehaviour
{
	public Sprite closedChest;
	public Sprite openedChestEmpty;
	public Sprite openedChestWhite;
	public Sprite openedChestBlue;
	public Sprite openedChestPurp;
	public Sprite openedChestGold;
	
	private GameController gameController;
	private RectTransform rectTransform;
	private Vector3 targetVector;
	private Image imageComponent;
	private Button buttonComponent;
	
	/// <summary>
	/// Adds up fixed steps until the wobble starts; reset to 0 after each full wobble.
	/// </summary>
	private float animationTimer;
	private bool animationSwitchA;
	private bool animationSwitchB;
	/// <summary>
	/// C and D are not set in Start and start false by default.
	/// </summary>
	private bool animationSwitchC;
	private bool animationSwitchD;
	
	/// <summary>
	/// Set by click_shell (opening) and by FixedUpdate (ending); both are cleared whenever
	/// menuState is not 8.
	/// </summary>
	public bool triggerChestOpening;
	public bool triggerChestEnding;
    
    // Start is called before the first frame update
    void Start()
    {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		
		rectTransform = gameObject.GetComponent<RectTransform>();
		
		rectTransform.anchoredPosition = new Vector3(0, 500, 0);
		targetVector = new Vector3(0, 500, 0);
		
		imageComponent = this.GetComponent<Image>();
		
		animationTimer = 0.0f;
		animationSwitchA = false;
		animationSwitchB = false;
		
		triggerChestOpening = false;
		triggerChestEnding = false;
		
		buttonComponent = this.GetComponent<Button>();
		buttonComponent.onClick.AddListener(() => {click_shell(); });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    void FixedUpdate()
    {
    
    		if (triggerChestOpening == false)
    		{
				if (gameController.coinTotal > 100)
				{
		
					animationTimer = animationTimer + Time.deltaTime;
					
					// After 1.3 s the chest tilts 8 degrees per step in three phases. It tilts up
					// to 24, where z falls between 19 and 31. It then swings back through 0 to
					// 336, where z wraps into 329 to 341. Finally it moves forward to 0, where the
					// timer and rotation reset. eulerAngles reads back in 0 to 360, which is why
					// the middle check uses 329 to 341 rather than a negative angle.
					if (animationTimer > 1.3)
					{
						if (animationSwitchA == false && animationSwitchB == false)
						{
							rectTransform.eulerAngles = new Vector3(0, 0, rectTransform.eulerAngles.z + 8);
			
							if (rectTransform.eulerAngles.z > 19 && rectTransform.eulerAngles.z < 31)
							{
								animationSwitchA = true;
							}
						}
						else if (animationSwitchA == true && animationSwitchB == false)
						{
							rectTransform.eulerAngles = new Vector3(0, 0, rectTransform.eulerAngles.z - 8);
			
							if (rectTransform.eulerAngles.z > 329 && rectTransform.eulerAngles.z < 341)
							{
								animationSwitchB = true;
							}
						}
						else if (animationSwitchA == true && animationSwitchB == true)
						{
							rectTransform.eulerAngles = new Vector3(0, 0, rectTransform.eulerAngles.z + 8);
			
							if (rectTransform.eulerAngles.z >= 0 && rectTransform.eulerAngles.z < 11)
							{
								animationTimer = 0;
						
								animationSwitchA = false;
								animationSwitchB = false;
						
								rectTransform.eulerAngles = new Vector3(0, 0, 0);
								rectTransform.rotation = Quaternion.identity;
							}
						}
					}
				}
				else
				{
					// The timer and phase flags are kept here, so the wobble resumes mid-cycle
					// once coins rise above 100 again.
					rectTransform.rotation = Quaternion.identity;
				}
			}
			else
			{
				// The opening clears any wobble tilt before scaling.
				rectTransform.rotation = Quaternion.identity;
				
				if (animationSwitchC == false && animationSwitchD == false)
				{
					// Each step stretches x by 0.2 and squashes y by 0.2 until x reaches 3, then
					// reverses until y reaches 3. From a scale of (2,2) that takes 5 steps to
					// (3,1) and 10 more to (1,3).
					rectTransform.localScale = new Vector3(rectTransform.localScale.x + 0.2f, rectTransform.localScale.y - 0.2f, 1);
					
					if (rectTransform.localScale.x >= 3.0f)
					{
						animationSwitchC = true;
					}
				}
				else if (animationSwitchC == true && animationSwitchD == false)
				{
					rectTransform.localScale = new Vector3(rectTransform.localScale.x - 0.2f, rectTransform.localScale.y + 0.2f, 1);
					
					if (rectTransform.localScale.y >= 3.0f)
					{
						animationSwitchD = true;
					}
				}
				else if (animationSwitchC == true && animationSwitchD == true)
				{
					// Picks the open sprite once. A lastUnlock of -1 gives the white chest, and a
					// rarity other than the three listed leaves the sprite unchanged.
					if (triggerChestEnding == false)
					{
						if (gameController.lastUnlock > -1)
						{
							if (gameController.clothingUnlocks[gameController.lastUnlock].rarity == "common")
							{
								imageComponent.sprite = openedChestBlue;
							}
							else if (gameController.clothingUnlocks[gameController.lastUnlock].rarity == "uncommon")
							{
								imageComponent.sprite = openedChestPurp;
							}
							else if (gameController.clothingUnlocks[gameController.lastUnlock].rarity == "rare")
							{
								imageComponent.sprite = openedChestGold;
							}
						}
						else
						{
							imageComponent.sprite = openedChestWhite;
						}
				
						triggerChestEnding = true;
					}
					
					// Grows x by 0.2 per step while it is below 2, then snaps to (2,2); from (1,3)
					// that takes 5 steps.
					if (rectTransform.localScale.x < 2)
					{
						rectTransform.localScale = new Vector3(rectTransform.localScale.x + 0.2f, rectTransform.localScale.y - 0.2f, 1);
					}
					else
					{
						rectTransform.localScale = new Vector3(2.0f, 2.0f, 1);
					}
				}
			}
    
        if (gameController.menuState == 8)
        {
			float screenWidth, screenHeight, ratio;
			
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			ratio = screenHeight / screenWidth;
		
			// The height-to-width ratio scales the on-screen y; about 1.78 on 1080x1920 puts the
			// target near -549.
			targetVector = new Vector3(0, (ratio * -309), 0);
		}
        else 
        {
        		// Leaving menu state 8 parks the chest at y 500 and resets the sprite and opening
        		// flags.
        		targetVector = new Vector3(0, 500, 0);
        		
        		imageComponent.sprite = closedChest;
        		animationSwitchC = false;
			animationSwitchD = false;
        		triggerChestOpening = false;
        		triggerChestEnding = false;
		}
		
		// Checked after the state branch so it overrides the menu-8 target, moving the opened
		// chest further down to ratio times -600.
		if (triggerChestEnding == true)
        {
			float screenWidth, screenHeight, ratio;
			
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			ratio = screenHeight / screenWidth;
		
			targetVector = new Vector3(0, (ratio * -600), 0);
		}
		
		// Each axis closes a fifth of the gap per fixed step and snaps to the target once within 5
		// units.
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
    
    public void click_shell()
    {
    		// The first click gives the loot and starts the opening. Any later click while
    		// triggerChestOpening is still set calls menu_state_0.
    		if (triggerChestOpening == true)
    		{
    			gameController.menu_state_0();
    		}
    		else
    		{
			gameController.give_loot();
			triggerChestOpening = true;
		}
    }
}
