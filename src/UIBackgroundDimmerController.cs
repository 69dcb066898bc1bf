/*
 * Fades a half-transparent dark overlay in during menu states 4 to 9, or whenever game time is
 * paused, and out otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBackgroundDimmerController : MonoBehaviour
{
	private GameController gameController;
	private Vector3 targetVector;
	private Image image;
    
    // Start is called before the first frame update
    void Start()
    {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		
		image = this.gameObject.GetComponent<Image>();
		
		// Alpha 128 is the most the overlay reaches, since CrossFadeAlpha scales this colour's
		// alpha.
		image.color = new Color32(36, 36, 36, 128);
    }

    // Update is called once per frame
    void Update()
    {
		if (gameController.menuState == 4 || gameController.menuState == 5 || gameController.menuState == 6 || gameController.menuState == 7 || gameController.menuState == 8 || gameController.menuState == 9 || Time.timeScale == 0)
		{
			// ignoreTimeScale true lets the fade run while Time.timeScale is 0, such as during the
			// ad pause.
			image.CrossFadeAlpha(1, 0.05f, true);
		}
		else
		{	
			image.CrossFadeAlpha(0, 0.15f, true);
		}
    }
}
