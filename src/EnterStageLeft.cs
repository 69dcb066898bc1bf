using UnityEngine;
using System.Timers;

public class EnterStageLeft : MonoBehaviour {
	
	private GameObject gDistanceSphere;
	
	private int movementCount;

	// Use this for initialization
	void Start () {
		
		//get instance of player
		gDistanceSphere = GameObject.FindWithTag ("DistanceSphere");

		//count down from 30
		movementCount = 30;
		
	}

	// Fixed Update is called once every physics update
	void FixedUpdate() {
		
		//move static so that difference in forwards speed
		if (transform.position.z < gDistanceSphere.transform.position.z + 15 && movementCount > 0) {
			//move faster closer
			movementCount--;
			// Slides right by 0.03 times the remaining count, so steps shrink from 0.87 to 0 over
			// 30 ticks once within 15 units ahead of the distance sphere.
			transform.position = new Vector3(transform.position.x + (0.03f * movementCount), transform.position.y, transform.position.z);
		}
		
	}

}
