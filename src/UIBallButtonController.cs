/*
 * Shows a ball counter button while GameController.menuState is 1 and ballTotal is above 0, and
 * otherwise parks it at (-100,-500). FixedUpdate refreshes the count text from ballTotal. It eases
 * the button a fifth of the remaining distance per step and snaps once within 5 units.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing.Security;

public class UIBallButtonController : MonoBehaviour
{
	private GameController gameController;
	private Text countText;
	private RectTransform rectTransform;
	private Vector3 targetVector;
    
    // Start is called before the first frame update
    void Start()
    {
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		
		// Needs a child named "Text"; without it Start throws.
		countText = this.transform.Find("Text").GetComponent <Text>();
		
		rectTransform = gameObject.GetComponent<RectTransform>();
		
		rectTransform.anchoredPosition = new Vector3(-100, -500, 0);
		targetVector = new Vector3(-100, -500, 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    void FixedUpdate()
    {
        if (gameController.menuState == 1)
        {
			// The count text updates only in menu state 1; in other states it keeps its last
			// value.
			countText.text = gameController.ballTotal + "";
		
			// With ballTotal 0 the target is left as it was, so a button already on screen stays
			// there and a parked one stays parked.
			if (gameController.ballTotal > 0)
			{
        			targetVector = new Vector3(-80, 90, 0);
        		}
		}
        else 
        {
        		targetVector = new Vector3(-100, -500, 0);
		}
		
		if (rectTransform.anchoredPosition.x < targetVector.x - 5 || rectTransform.anchoredPosition.x > targetVector.x + 5)
		{
			float diffVectorX = targetVector.x - rectTransform.anchoredPosition.x;
		
			float addVectorX = diffVectorX / 5;

			rectTransform.anchoredPosition = new Vector3((rectTransform.anchoredPosition.x + addVectorX), rectTransform.anchoredPosition.y, 0);
		}
		else
		{
			rectTransform.anchoredPosition = new Vector3(targetVector.x, rectTransform.anchoredPosition.y, 0);
		}
	
		if (rectTransform.anchoredPosition.y < targetVector.y - 5 || rectTransform.anchoredPosition.y > targetVector.y + 5)
		{
			float diffVectorY = targetVector.y - rectTransform.anchoredPosition.y;
		
			float addVectorY = (diffVectorY) / 5;

			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + addVectorY, 0);
		}
		else
		{
			rectTransform.anchoredPosition = new Vector3(rectTransform.anchoredPosition.x, targetVector.y, 0);
		}
    }
}
