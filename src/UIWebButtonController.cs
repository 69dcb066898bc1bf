/*
 * Slides a button horizontally between two spots depending on the game controller's menuState: x
 * 290 while menuState is 3, x 500 otherwise, always at y -325. Each Update eases the anchored
 * position a fifth of the remaining gap towards the target and snaps to it once within 5 pixels.
 */
using UnityEngine;

public class UIWebButtonController : MonoBehaviour {

    GameController gameController;
    RectTransform rectTransform;
    /// <summary>
    /// The Start value of y -525 is replaced on the first Update, which always targets y -325.
    /// </summary>
    Vector3 targetVector;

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

        // Set initial position at 325 pixels below centre
        rectTransform.anchoredPosition = new Vector3(500.0f,-325.0f,0.0f);

        // Set target vector to stop menu intersect
        targetVector = new Vector3(500f, -525.0f,0.0f);
    }

    /// <summary>
    /// Runs once per rendered frame without Time.deltaTime, so the easing speed depends on frame
    /// rate.
    /// </summary>
    void Update ()
    {
        // If in the game menu
        if(gameController.menuState == 3)
        {
            targetVector = new Vector3(290.0f, -325.0f,0.0f);
        }
        else
        {
            targetVector = new Vector3(500.0f, -325.0f,0.0f);
        }

        // Animate towards the target slowly
        if((rectTransform.anchoredPosition.x < targetVector.x - 5.0f) || (rectTransform.anchoredPosition.x > targetVector.x + 5.0f))
        {
            // Example: moving from 500 towards 290, the first frame moves by -42 to 458 and the
            // next by -33.6 to 424.4, with the steps shrinking until the 5-pixel snap.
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
