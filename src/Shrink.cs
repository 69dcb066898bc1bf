/*
 * Halves the object's scale once at start when the game controller's clockActive is true. Later
 * changes to clockActive have no effect. Without a GameController-tagged object the scale is left
 * as it is.
 */
using UnityEngine;

public class Shrink : MonoBehaviour {

	void Start () {
		GameObject objGameController = GameObject.FindWithTag("GameController");
		if (objGameController != null) {
			GameController gameController = objGameController.GetComponent<GameController>();
			if (gameController.clockActive == true) {
				transform.localScale = new Vector3(transform.localScale.x*0.5f,transform.localScale.y*0.5f,transform.localScale.z*0.5f);
			}
		}
	}

	void Update () {

	}
}
