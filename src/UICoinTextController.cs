/*
 * Shows a coin total that counts toward a value written from outside, pulsing the text while it
 * counts. The panel slides in or out with the menu state. Every FixedUpdate caps the target, draws
 * the current count, moves the count one step, adjusts the pulse scale and then eases the
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICoinTextController : MonoBehaviour {
	private GameController gameController;
	private Text localText;
	private RectTransform rectTransform;
	private Vector3 targetVector;
	/// <summary>
	/// Value the display counts toward. It is capped at 99999 at the start of each fixed step.
	/// </summary>
	public int targetCoinTotal;
	/// <summary>
	/// Number currently shown. It moves by one per step but is kept within 50 of the target.
	/// </summary>
	private int internalCoinTotal;

	void Start () {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null){
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		localText = GetComponent<Text> ();
		rectTransform = GetComponent<RectTransform>();
		rectTransform.anchoredPosition = new Vector3 (-235f,100f,0f);
		targetVector = new Vector3 (-235f,-70f,0f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate(){
		if (targetCoinTotal > 99999) {
			targetCoinTotal = 99999;
		}
		// The text is written before the counter moves, so it shows the value from the previous
		// step.
		localText.text = "" + internalCoinTotal;
		if (internalCoinTotal != targetCoinTotal) {
			if(internalCoinTotal < targetCoinTotal){
				internalCoinTotal += 1;
			}
			if(internalCoinTotal > targetCoinTotal){
				internalCoinTotal -= 1;
			}
			// If the display starts at 0 with a target of 200, the step gives 1 and this clamp
			// then lifts it to 150. After that it counts up by ones until it reaches 200.
			if(internalCoinTotal < targetCoinTotal-50){
				internalCoinTotal = targetCoinTotal-50;
			}
			if(internalCoinTotal > targetCoinTotal+50){
				internalCoinTotal = targetCoinTotal+50;
			}
			// While counting, the scale resets to 1.8 whenever it has fallen below 1.25. The
			// shrink below then takes it down by 0.1 per step, so the text pulses between about
			// 1.2 and 1.7.
			if(rectTransform.localScale.y < 1.25){
				rectTransform.localScale = new Vector3(1f,1.8f,1f);
			}
		}
		// After counting stops, the height keeps shrinking by 0.1 per step until it is no longer
		// above 1.
		if (rectTransform.localScale.y > 1) {
			rectTransform.localScale = new Vector3 (rectTransform.localScale.x, rectTransform.localScale.y - 0.1f, rectTransform.localScale.z);
		}
		// The text stays visible in six states: 2, 3, 5, 6, 8 and 9.
		if (gameController.menuState == 2 || gameController.menuState == 3 || gameController.menuState == 5 || gameController.menuState == 6 || gameController.menuState == 8 || gameController.menuState == 9) {
			targetVector = new Vector3 (-235f,-70f,0f);
		} else {
			targetVector = new Vector3 (-235f,100f,0f);
		}
		if (rectTransform.anchoredPosition.x < targetVector.x - 5f || rectTransform.anchoredPosition.x > targetVector.x + 5f) {
			float deltaX = targetVector.x - rectTransform.anchoredPosition.x;
			deltaX /= 5f;
			rectTransform.anchoredPosition = new Vector3 (rectTransform.anchoredPosition.x + deltaX, rectTransform.anchoredPosition.y, 0f);
		} else {
			rectTransform.anchoredPosition = new Vector3 (targetVector.x, rectTransform.anchoredPosition.y, 0f);
		}
		if (rectTransform.anchoredPosition.y < targetVector.y - 5f || rectTransform.anchoredPosition.y > targetVector.y + 5f) {
			float deltaY = targetVector.y - rectTransform.anchoredPosition.y;
			deltaY /= 5f;
			rectTransform.anchoredPosition = new Vector3 (rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + deltaY, 0f);
		} else {
			rectTransform.anchoredPosition = new Vector3 (rectTransform.anchoredPosition.x, targetVector.y, 0f);
		}
	}
}
