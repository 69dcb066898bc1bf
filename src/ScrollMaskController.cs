/*
 * Shows this object's Image and Mask only while the game controller's menuState is 6, and hides
 * both otherwise. The check runs every frame. Update reads gameController without a null check, so
 * a GameController-tagged object must exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollMaskController : MonoBehaviour {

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
			Mask mask = GetComponent<Mask>();
			mask.enabled = true;
		} else {
			Image image = GetComponent<Image>();
			image.enabled = false;
			Mask mask = GetComponent<Mask>();
			mask.enabled = false;
		}
	}
}
