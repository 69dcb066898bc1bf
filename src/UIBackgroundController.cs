/*
 * Fades a light-grey image in when GameController.menuState is 0 and out in any other state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBackgroundController : MonoBehaviour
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
		
		image.color = new Color32(234, 234, 234, 255);
    }

    // Update is called once per frame
    void Update()
    {
		if (gameController.menuState == 0)
		{
			// Passing false for ignoreTimeScale makes these fades follow scaled time, so they
			// stall while Time.timeScale is 0.
			image.CrossFadeAlpha(1, 0.05f, false);
		}
		else
		{	
			image.CrossFadeAlpha(0, 0.15f, false);
		}
    }
}
