using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Lives only while the shop (menuState 6) is open and destroys itself on any other state.
/// </summary>
public class UIBuyItemImageController : MonoBehaviour {

    GameController gameController;

    RectTransform rectTransform;
    Vector3 targetVector;

    // Use this for initialization
    void Start () {
        GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
    }
    
    // Update is called once per frame
    void Update () {
        if (gameController.menuState == 6) {
            //take no action
        } else {
            Destroy(gameObject);
        }
    }
}
