/*
 * Slides a credits panel in for menu state 7 and treats repeated pointer passes over it as a
 * save-wipe gesture. FixedUpdate tracks whether the pointer is inside a square around the panel
 * and counts each exit. It calls wipe_save after enough exits, and resets all progress whenever
 * the state is not 7.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICreditsController : MonoBehaviour {
	private GameController gameController;
	private RectTransform rectTransform;
	private Vector3 targetVector;
	/// <summary>
	/// Number of exits counted so far.
	/// </summary>
	private float wipeSaveCount;
	/// <summary>
	/// Set while the pointer is inside the square.
	/// </summary>
	private bool wipeSaveTriggerA;
	/// <summary>
	/// Set when the pointer leaves after having been inside, marking one completed pass.
	/// </summary>
	private bool wipeSaveTriggerB;
	
	void Start () {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null){
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		rectTransform = GetComponent<RectTransform>();
		rectTransform.anchoredPosition = new Vector3 (500f,125f,0f);
		targetVector = new Vector3 (500f,125f,0f);
		wipeSaveCount = 0;
		wipeSaveTriggerA = false;
		wipeSaveTriggerB = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate(){
		if (gameController.menuState == 7) {
			// The panel eases from x = 500 to -295. The first step moves by -159, reaching 341.
			targetVector = new Vector3 (-295f,125f,0f);
			// The hit area is a 150-unit square centred on the panel's position, compared against
			// the pointer position.
			if(Input.mousePosition.x > (rectTransform.position.x-75f) && Input.mousePosition.x < (rectTransform.position.x+75f)
				&& Input.mousePosition.y > (rectTransform.position.y-75f) && Input.mousePosition.y < (rectTransform.position.y+75f)){
				wipeSaveTriggerA = true;
			} else if(wipeSaveTriggerA){
				wipeSaveTriggerB = true;
			}
			// Each exit adds one until the count reaches 20. On the 21st exit wipe_save runs and
			// the count resets. Both triggers are cleared either way, so the next pass must enter
			// again.
			if(wipeSaveTriggerB){
				if(wipeSaveCount < 20){
					wipeSaveCount += 1;
					wipeSaveTriggerA = false;
					wipeSaveTriggerB = false;
				} else if (wipeSaveCount >= 20){
					gameController.wipe_save();
					wipeSaveCount = 0;
					wipeSaveTriggerA = false;
					wipeSaveTriggerB = false;
				}
			}
		} else {
			targetVector = new Vector3 (500f,125f,0f);
			wipeSaveCount = 0;
			wipeSaveTriggerA = false;
			wipeSaveTriggerB = false;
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
