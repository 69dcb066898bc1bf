/*
 * Enables this object's Image and ScrollRect only while the game controller's menuState is 6. Any
 * other state hides the image and disables scrolling. The check repeats every frame against the
 * controller found once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectController : MonoBehaviour {

	private GameController gameController;

	void Start () {
		GameObject objGameController = GameObject.FindWithTag("GameController");
		if (objGameController != null) {
			gameController = objGameController.GetComponent<GameController>();
		}
	}

	void Update () {
		if (gameController.menuState == 6) {
			Image image = GetComponent<Image>();
			image.enabled = true;
			ScrollRect scrollRect = GetComponent<ScrollRect>();
			scrollRect.enabled = true;
		} else {
			Image image = GetComponent<Image>();
			image.enabled = false;
			ScrollRect scrollRect = GetComponent<ScrollRect>();
			scrollRect.enabled = false;
		}
	}
}
