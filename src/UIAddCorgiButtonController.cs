/*
 * Eases a button between two anchored positions: (-110,110) while GameController.menuState is 1,
 * and (220,-220) in any other state. Start places it at (500,-525), so on the first fixed steps it
 * slides in from there towards one of the two targets. The GameController must be found by tag
 * before FixedUpdate runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing.Security;

public class UIAddCorgiButtonController : MonoBehaviour
{
	private GameController gameController;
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
		
		rectTransform = gameObject.GetComponent<RectTransform>();
		
		rectTransform.anchoredPosition = new Vector3(500, -525, 0);
		targetVector = new Vector3(500, -525, 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    void FixedUpdate()
    {
        // The target is chosen on every fixed step, so a change of menu state redirects the button
        // mid-slide.
        if (gameController.menuState == 1)
        {
        		targetVector = new Vector3(-110, 110, 0);
		}
        else 
        {
        		targetVector = new Vector3(220, -220, 0);
		}
		
		// Each axis closes a fifth of the gap per step and snaps to the target once within 5
		// units.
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
