/*
 * Slides this panel to anchored y 350 while the game controller's menuState is 9 and back to -500
 * otherwise. It eases a fifth of the gap each fixed step and snaps once within 5 units.
 */
using UnityEngine;

public class UICancelButtonController : MonoBehaviour {

    GameController gameController;

    RectTransform rectTransform;
    Vector3 targetVector;

    /// <summary>
    /// FixedUpdate returns at once while this is false, leaving the panel where Start placed it.
    /// </summary>
    bool active;

    // Use this for initialization
    void Start () {
        GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }

        rectTransform = GetComponent<RectTransform>();
        // Starts at the hidden y -500, which matches the resting target.
        rectTransform.anchoredPosition = new Vector3(0, -500, 0);
        targetVector = new Vector3(0, -500, 0);

        active = false;
    }

    // Update is called once per frame
    void Update () {

    }

    void FixedUpdate() {
        if (active == false) {
            return;
        }

        if (gameController.menuState == 9) {
            targetVector = new Vector3(0, 350f, 0);
        } else {
            targetVector = new Vector3(0, -500, 0);
        }

        if (rectTransform.anchoredPosition.x < targetVector.x - 5 || rectTransform.anchoredPosition.x > targetVector.x + 5) {
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + ((targetVector.x - rectTransform.anchoredPosition.x) / 5), rectTransform.anchoredPosition.y, 0);
        } else {
            rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
        }

        // From -500 toward 350 the first step is 170, giving -330, then 136 to -194, and so on.
        if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5) {
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + ((targetVector.y - rectTransform.anchoredPosition.y) / 5), 0);
        } else {
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
        }
    }
}
