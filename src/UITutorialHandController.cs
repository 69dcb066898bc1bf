/*
 * Drives a tutorial hand sprite shown while the game controller's menuState is 2. The hand sweeps
 * left and right across the screen, tilting and lifting at each end, until the player taps; it
 * then switches to a thumbs-up, lifts briefly and slides off to the right. All animation runs in
 * FixedUpdate against a direction flag and three timers, which Start and the non-tutorial branch
 * both reset. The GameController found by tag in Start supplies menuState and the handTutorialDone
 * flag, which this script only sets to true. While that flag stays true, the thumbs-up exit plays
 * whenever menuState is 2.
 */
using UnityEngine;

public class UITutorialHandController : MonoBehaviour {

    public Sprite pointer;
    public Sprite thumbsUp;
    GameController gameController;
    RectTransform rectTransform;
    Vector3 targetVector;
    UnityEngine.UI.Image imageComponent;
    /// <summary>
    /// Direction of the sweep: false moves left towards x -260, true moves right towards x 260.
    /// </summary>
    bool animationSwitch;
    /// <summary>
    /// Shared by both sweep directions: it holds the 0.25 s start delay and then the end pause. It
    /// is only reset when the direction flips, so after the first 0.25 s it stays above the
    /// threshold and the hand moves every step.
    /// </summary>
    float animationTimer;
    /// <summary>
    /// Times the thumbs-up exit: for the first 0.25 s the hand is held lifted before it slides out.
    /// </summary>
    float animationTimerB;
    /// <summary>
    /// Time the pointer has been shown; a tap is only accepted once this passes 2.5 s, so an early
    /// press cannot skip the tutorial.
    /// </summary>
    float animationTimerC;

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

        // Set initial position at 400 pixels above centre
        rectTransform.anchoredPosition = new Vector3(500.0f,300.0f + 100f,0.0f);

        // Get a reference to the UI component
        imageComponent = GetComponent<UnityEngine.UI.Image>();

        // Reset animation details
        animationSwitch = false;
        animationTimer = 0.0f;
        animationTimerB = 0.0f;
        animationTimerC = 0.0f;
    }

    void Update ()
    {

    }

    /// <summary>
    /// Runs on the fixed physics step, so Time.deltaTime here is the fixed step length and each
    /// 20-pixel move happens once per step rather than once per rendered frame.
    /// </summary>
    void FixedUpdate ()
    {
        if(gameController.menuState == 2)
        {
            if(gameController.handTutorialDone == false)
            {
                // Set to pointer
                imageComponent.sprite = pointer;

                // Allow the tapping of the screen to end the moment
                if(Input.GetMouseButton(0) && (animationTimerC > 2.5f))
                {
                   gameController.handTutorialDone = true;
                }
                else
                {
                    // Counts up on every step where the tap is not accepted, including steps where
                    // the button is already held before 2.5 s.
                    animationTimerC += Time.deltaTime; 
                }

                // Handle switching
                if(animationSwitch == false)
                {
                    // Animate by moving left and right by 20 pixles sandwiched by pauses
                    if(rectTransform.anchoredPosition.x > -250.0f)
                    {
                        if(animationTimer >= 0.25f)
                        {
                            // Starting from x 500 in 20-pixel steps, the last position that passes
                            // the -250 test is -240, so the hand stops at -260.
                            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x -20.0f, 300.0f + 100f,0.0f);
                        }
                        else
                        {
                            animationTimer += Time.deltaTime;
                        }
                    }
                    else
                    {
                        // At the left end the timer keeps counting from where the sweep left it
                        // (at least 0.25 s), so the tilted pose raised 20 pixels lasts roughly the
                        // remaining half second before the 0.75 s mark.
                        animationTimer += Time.deltaTime;
                        if(animationTimer < 0.75f)
                        {
                            transform.eulerAngles = new Vector3(0f,0f,-15f);
                            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, 320.0f + 100f,0.0f);
                        }
                        else
                        {
                            transform.eulerAngles = new Vector3(0f,0f,15f);
                            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, 300.0f + 100f,0.0f);
                            // Clearing the timer here gives the next sweep its own 0.25 s start
                            // delay.
                            animationTimer = 0.0f;
                            animationSwitch = true;
                        }
                    }
                }
                else
                {
                    // Animate by moving left and right by 20 pixles sandwiched by pauses
                    if(rectTransform.anchoredPosition.x < 250.0f)
                    {
                        // The rightward sweep from -260 passes through 240 and stops at 260,
                        // giving a symmetric 520-pixel swing between the two ends.
                        if(animationTimer >= 0.25f)
                        {
                            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x +20.0f, 300.0f + 100f,0.0f);
                        }
                        else
                        {
                            animationTimer += Time.deltaTime;
                        }
                    }
                    else
                    {
                        animationTimer += Time.deltaTime;
                        if(animationTimer < 0.75f)
                        {
                            transform.eulerAngles = new Vector3(0f,0f,-15f);
                            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, 320.0f + 100f, 0.0f);
                        }
                        else
                        {
                            transform.eulerAngles = new Vector3(0f,0f,15f);
                            rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, 300.0f + 100f, 0.0f);
                            animationTimer = 0.0f;
                            animationSwitch = false;
                        }
                    }
                }
            }
            else
            {
                // Set to thumbs up
                imageComponent.sprite = thumbsUp;

                // Animate a quarter second pause before pulling out
                animationTimerB += Time.deltaTime;
                // Lifting to y 420 during the first 0.25 s matches the raised pose used at each
                // sweep end.
                if(animationTimerB < 0.25f)
                {
                    rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x,320.0f + 100f,0.0f);
                }
                else
                {
                    // Animate by moving back to the right until out of view
                    if(rectTransform.anchoredPosition.x < 500.0f)
                    {
                        // Moves 20 pixels per step until x reaches 500, the same x as the start
                        // position, then stays put.
                        rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x + 20.0f, rectTransform.anchoredPosition.y,0.0f);
                    }
                }
            }
        }
        else
        {
            // Set to pointer
            imageComponent.sprite = pointer;

            // Reset various values
            animationSwitch = false;
            // Resetting the timers and direction here means every entry into menuState 2 replays
            // the sweep from the right-hand start, though handTutorialDone is left unchanged.
            animationTimer = 0.0f;
            animationTimerB = 0.0f;
            animationTimerC = 0.0f;

            // Set back to initial position
            rectTransform.anchoredPosition = new Vector3(500.0f,300.0f + 100f,0.0f);
        }
    }
}
