using UnityEngine;
using System.Timers;

/// <summary>
/// Turns the flag by 90 degrees, then by five further 18 degree steps, one per frame, adding
/// another 90.
/// </summary>
public class CheckRaceFlag2Controller : MonoBehaviour {

	private int state;
	private int stateCount;

	// Use this for initialization
	void Start () {
		
		//set default state
		state = 0;
		stateCount = 0;

		//rotation start
		transform.Rotate (new Vector3(0,90,0f));
		
	}

	// Update is called once per frame
	void Update () {
		
		if (state == 0) {

			//start rotation to earn flag
			if (stateCount < 5) {
				stateCount ++;
				transform.Rotate (new Vector3(0,18,0f));
			} else {
				state = 1;
			}
			
		}
		
	}

}
