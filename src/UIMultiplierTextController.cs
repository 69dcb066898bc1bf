/*
 * Shows the current multiplier as text and counts it one step per fixed update toward the public
 * targetMultiplierTotal, which is capped at 3. Each time the shown value changes, the label gets a
 * vertical squash-and-stretch pop. The label slides between x=-400 and x=160 and takes the 160
 * spot only while GameController.menuState is 2 and the shown value is above zero. Each step moves
 * the label a fifth of the remaining gap, and it snaps to the target once within 5 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMultiplierTextController : MonoBehaviour {

	GameController gameController;

	Text localText;
	RectTransform rectTransform;

	Vector3 targetVector;

	/// <summary>
	/// Set from outside; values above 3 are clamped at the next fixed update.
	/// </summary>
	public int targetMultiplierTotal;
	/// <summary>
	/// The value actually displayed; it trails the target by one per step, so going from 0 to 3
	/// takes three steps.
	/// </summary>
	int internalMultiplierTotal;
	
	// Use this for initialization
	void Start () {

		if (GameObject.FindWithTag ("GameController") != null) {
			gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController> ();
		}
		
		localText = GetComponent<Text> ();
		rectTransform = GetComponent<RectTransform> ();
		rectTransform.anchoredPosition = new Vector3 (-400, -140, 0);
		targetVector = new Vector3 (-400, -140, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate () {

		if (targetMultiplierTotal > 3) {
			targetMultiplierTotal = 3;
		}


		// The text is written before the step below, so the label shows the value from the
		// previous step.
		localText.text = internalMultiplierTotal + "x Corgiplier";

		if (internalMultiplierTotal != targetMultiplierTotal) {
			
			if (internalMultiplierTotal < targetMultiplierTotal) {
				internalMultiplierTotal++;
			}
			if (internalMultiplierTotal > targetMultiplierTotal) {
				internalMultiplierTotal--;
			}
			

			// The pop restarts only once the label has shrunk below 1.25, so rapid changes don't
			// keep it pinned at 1.8.
			if (rectTransform.localScale.y < 1.25) {
				rectTransform.localScale = new Vector3(1.0f, 1.8f, 1.0f);
			}
		}
		
		// Shrinks 0.1 per step, so from 1.8 it takes about eight steps to get back to 1.
		if (rectTransform.localScale.y > 1) {
			rectTransform.localScale = new Vector3(rectTransform.localScale.x, rectTransform.localScale.y - 0.1f, rectTransform.localScale.z);
		}
		if (internalMultiplierTotal > 0) {

			if (gameController.menuState == 2) {
				targetVector = new Vector3(160, -140, 0);
			} else {
				targetVector = new Vector3(-400, -140, 0);
			}



		} else {
			targetVector = new Vector3(-400, -140, 0);
		}



		// Example: from -400 toward 160 the gap is 560, so the first move is 112 to -288, the next
		// is 89.6, and so on until it is within 5 and snaps.
		if (rectTransform.anchoredPosition.x < targetVector.x - 5 || rectTransform.anchoredPosition.x > targetVector.x + 5) {
			float tempDiff = targetVector.x - rectTransform.anchoredPosition.x;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + tempMove, rectTransform.anchoredPosition.y, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
		}
		
		if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5) {
			float tempDiff = targetVector.y - rectTransform.anchoredPosition.y;
			float tempMove = tempDiff / 5;
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + tempMove, 0);
		} else {
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
		}
	}

}
