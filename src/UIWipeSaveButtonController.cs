using UnityEngine;

/// <summary>
/// Drops the wipe save button down to y = -950 only while menuState is 7 and active is set, and
/// parks it at y = 500 otherwise.
/// </summary>
public class UIWipeSaveButtonController : MonoBehaviour {

    GameController gameController;
    RectTransform rectTransform;
    Vector3 targetVector;
    bool active;

    void Start ()
    {
        // Get a reference to the game controller
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if(gameControllerObject != null)
        {
             gameController = gameControllerObject.GetComponent<GameController>();
        }

        // Get a reference to the rect transform
        rectTransform = GetComponent<RectTransform>();

        // Set initial position at 500 pixels above centre
        rectTransform.anchoredPosition = new Vector3(0.0f,500.0f,0.0f);

        // Set target vector to stop menu intersect
        targetVector = new Vector3(0.0f, 500.0f,0.0f);

        // Set active to be false
        active = false;
    }

    void Update ()
    {

    }

    void FixedUpdate ()
    {
        // If in the game menu
        if((gameController.menuState == 7) && (active))
        {
            targetVector = new Vector3(0.0f, -950.0f,0.0f);
        }
        else
        {
            targetVector = new Vector3(0.0f, 500.0f,0.0f);
        }

        // Animate towards the target slowly
        if((rectTransform.anchoredPosition.x < targetVector.x - 5.0f) || (rectTransform.anchoredPosition.x > targetVector.x + 5.0f))
        {
            // Same easing as the web button: a fifth of the gap per physics tick, snapping once
            // within 5 pixels so it settles exactly on target.
            float xDiff = ((targetVector.x - rectTransform.anchoredPosition.x)/ 5);
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + xDiff, rectTransform.anchoredPosition.y,0.0f);
        }
        else
        {
            rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y,0.0f);
        }
        if((rectTransform.anchoredPosition.y < targetVector.y - 5.0f) || (rectTransform.anchoredPosition.y > targetVector.y + 5.0f))
        {
            float yDiff = ((targetVector.y - rectTransform.anchoredPosition.y)/ 5);
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x,rectTransform.anchoredPosition.y + yDiff,0.0f);
        }
        else
        {
            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x,targetVector.y,0.0f);
        }
    }
}
