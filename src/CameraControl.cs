/*
 * Lets the player drag the camera rig sideways with the mouse in some menu states, and pins the
 * rig and camera to exact x positions once they come near them. Start finds the shared
 * GameController by tag, sets the starting anchored positions and aims the camera. FixedUpdate
 * then reads menuState, freezeCamera and lastUnlock from that controller on every physics step, so
 * the tagged object must exist before the first step. renderTextureRefocus is public and moves the
 * tagged camera parent to a height set by the screen's aspect ratio.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public GameObject followObject;   
    private UIController uiController;
    private GameController gameController;
    private Vector3 targetPosition;
    private Vector3 targetLook;
    private GameObject mainCameraParent;
    private RectTransform rectTransform;
    private RectTransform rectTransformCameraRender;
    private Vector3 tempVector;

    // Use this for initialization
    void Start()
    {
        // Both UIController and GameController are read from the one object tagged GameController.
        // FixedUpdate uses gameController without a null check.
        GameObject foundObject = GameObject.FindWithTag("GameController");
        if (foundObject != null)
        {
            uiController = foundObject.GetComponent<UIController>();
            gameController = foundObject.GetComponent<GameController>();
        }

        foundObject = GameObject.FindWithTag("MainCameraParent");
        if (foundObject != null)
        {
            mainCameraParent = foundObject.gameObject;
        }

        if (mainCameraParent != null)
        {
            rectTransform = mainCameraParent.GetComponent<RectTransform>();
            // The parent rig and this camera's render rect get separate z depths, -120 and -200.
            rectTransform.anchoredPosition = new Vector3(0f, 0f, -120f);
        }

        rectTransformCameraRender = GetComponent<RectTransform>();
        rectTransformCameraRender.anchoredPosition = new Vector3(0, 0, -200f);

        // Both targets have x = 0, so the snaps in FixedUpdate pull the rig and the camera to x =
        // 0.
        targetPosition = new Vector3(0, 0, -400);
        targetLook = new Vector3(0f, 40f, 0f);
        transform.LookAt(targetLook);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
        if (gameController.menuState == 5)
        {
            // Dragging needs the left button held, an unfrozen camera and the pointer inside a
            // pixel region that differs per state. The rig moves a sixth of the horizontal mouse
            // delta, e.g. a Mouse X of 3 moves it 0.5 units.
            if (Input.GetMouseButton(0) && !gameController.freezeCamera && Input.mousePosition.x < 1000f && Input.mousePosition.y > 100f)
            {
                // Translate defaults to the parent's own axes, not world axes.
                transform.parent.Translate(
                    Input.GetAxis("Mouse X") / 6f,
                    0f,
                    0f
                );
            }
        }
        else if (gameController.menuState == 4)
        {
            if (Input.GetMouseButton(0) && !gameController.freezeCamera && Input.mousePosition.x > 350f && Input.mousePosition.y > 100f && Input.mousePosition.y < 950f)
            {
                transform.parent.Translate(
                    Input.GetAxis("Mouse X") / 6f,
                    0f,
                    0f
                );
            }
        }
        else if (gameController.menuState == 8)
        {
            if (Input.GetMouseButton(0) && !gameController.freezeCamera && Input.mousePosition.x < 1000f && Input.mousePosition.y > 100f && Input.mousePosition.y < 900f)
            {
                transform.parent.Translate(
                    Input.GetAxis("Mouse X") / 6f,
                    0f,
                    0f
                );
            }
        }
        else if (gameController.menuState == 9 && gameController.lastUnlock == 0)
        {
            // State 9 allows dragging only while lastUnlock is 0.
            if (Input.GetMouseButton(0) && !gameController.freezeCamera && Input.mousePosition.x < 1000f && Input.mousePosition.y > 100f && Input.mousePosition.y < 900f)
            {
                transform.parent.Translate(
                    Input.GetAxis("Mouse X") / 6f,
                    0f,
                    0f
                );
            }
        }

        // A rig strictly within 5 units of the target x jumps exactly onto it, e.g. x = 3.2 gives
        // xMove -3.2. This runs after the drag, so a drag that ends inside that band is undone in
        // the same step.
        if (transform.parent.position.x > targetPosition.x - 5f && transform.parent.position.x < targetPosition.x + 5f)
        {
            float xMove = targetPosition.x - transform.parent.position.x;
            transform.parent.Translate(xMove, 0, 0);
        }

        // This is the same snap for the camera's own world x against targetLook.x, but it sets
        // position directly instead of translating.
        if (transform.position.x > targetLook.x - 5f && transform.position.x < targetLook.x + 5f)
        {
            float xMove = targetLook.x - transform.position.x;
            transform.position = new Vector3(transform.position.x + xMove, transform.position.y, transform.position.z);

        }
    }

    /// <summary>
    /// Moves the camera rig far below the scene, deeper on taller screens, e.g. height/width 2
    /// gives ratio^4 = 16 and y = -5000 + 15000 = 10000; a square screen gives -5000.
    /// </summary>
    public void renderTextureRefocus()
    {
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float ratio = screenHeight / screenWidth;

        mainCameraParent.transform.position = new Vector3(0, -5000f - ((1f - (ratio * ratio * ratio * ratio)) * 1000f), 0);
    }
}
