using UnityEngine;
using System.Timers;

/// <summary>
/// Coin pickup; state 0 spins in place, states 1 and 2 rise and fly away.
/// </summary>
public class CheckCoinController : MonoBehaviour {

	private GameController gameController;
	
	private int state;
	private int stateCount;
	
	// Use this for initialization
	void Start () {
		//get components
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent <GameController>();
		}

		//set default state
		state = 0;
		stateCount = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Fixed Update is called once every physics update
	void FixedUpdate() {
	
		if (state == 0) {

			//rotate coin
			transform.Rotate (new Vector3(0,4,0f));

		} else if (state == 1) {

			//jump a bit high when hit
			transform.Rotate (new Vector3(0,20,0f));

			// Rises 0.1 per tick until it reaches a height of 2, then only keeps pace forward.
			if (transform.position.y < 2f) {
				transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z + gameController.highSpeed);
			} else {
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + gameController.highSpeed);
			}

			// After 40 ticks in state 1 the coin switches to its fast climb.
			if (stateCount < 40) {
				stateCount ++;
			} else {
				state = 2;
			}

		} else if (state == 2) {

			//jump until it is away
			transform.Rotate (new Vector3(0,40,0f));
			transform.position = new Vector3(transform.position.x, transform.position.y + 0.55f, transform.position.z + gameController.highSpeed);

			// Removed once it is 20 units up.
			if (transform.position.y > 20) {
				Destroy(gameObject);
			}

		}
		
	}

	//when corgi touches check point
	void OnTriggerEnter	(Collider other)
	{

		if (other.tag != "Corgi") {
			return;
		}

		//run just once
		if (state == 0) {

			// State 1 is set before counting so a second trigger cannot add the coin again.
			state = 1;
			gameController.coinTotal++;
			gameController.update_coin_total ();
			
			//game stats
			gameController.coinsGathered ++;
			
			//push plus coin effect
			spawn_obj(gameController.gCoinPlus, new Vector3(other.transform.position.x, 1f, other.transform.position.z));
			
			//destroy self
			Destroy(gameObject);
			
		}

	}

	private void spawn_obj(GameObject gObjectType, Vector3 gSpawnLocation) {

		//object create method
		Quaternion gSpawnRotation = gObjectType.transform.rotation;
		Instantiate(gObjectType, gSpawnLocation, gSpawnRotation);
					
	}

}
