using UnityEngine;
using System.Timers;

/// <summary>
/// Score flag that adds the current multiplier, at least 1, for each corgi touch.
/// </summary>
public class CheckRaceFlag1Controller : MonoBehaviour {

	private GameController gameController;
	private bool multiplierWait;

	// Use this for initialization
	void Start () {
		//get components
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent <GameController>();
		}

		multiplierWait = false;
		
	}
	
	// Fixed Update is called once every physics update
	void FixedUpdate() {

		// The flag arm shrinks back by 0.05 per tick; the multiplier reset waits until it is back
		// to scale 1.
		if (transform.localScale.y > 1) {
			transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y - 0.05f, transform.localScale.z);
		} else {
			//kill multiplier if it was a dog
			if (multiplierWait) {
				multiplierWait = false;
				// Passing a flag clears the multiplier once the animation settles.
				gameController.multiplierTotal = 0;
				gameController.update_multiplier_total();
			}
		}

	}

	//when corgi touches check point
	void OnTriggerEnter	(Collider other)
	{

		//corgi only
		if (other.tag != "Corgi") {
			return;
		}

		//add score and multiplier corgi check
		multiplierWait = true;
		
		int multiplierCount = gameController.multiplierTotal;
		// A multiplier of 0 still scores 1 point.
		if (multiplierCount < 1) {
			multiplierCount = 1;
		}

		//add to score who cares how long this takes?
		gameController.scoreTotal += multiplierCount;
		gameController.update_score_total();

		//flag animate
		if (transform.localScale.y < 1.1) {

			//push up arm flag
			transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * 1.5f, transform.localScale.z);

			//bark sounds
			int soundPick;
			// Range with int bounds excludes 3, so the picks are 0 to 2.
			soundPick = Random.Range(0,3);
			if(soundPick == 0) {
				gameController.audioSourceComponent.PlayOneShot(gameController.bark1,0.75F);
			}else if(soundPick == 1) {
				gameController.audioSourceComponent.PlayOneShot(gameController.bark2,0.75F);
			}else if(soundPick == 2) {	
				gameController.audioSourceComponent.PlayOneShot(gameController.bark3,0.75F);
			}

		}

		//small check point effect as praise
		spawn_obj(gameController.gScorePlus, new Vector3(other.transform.position.x, 1f, other.transform.position.z));

	}

	private void spawn_obj(GameObject gObjectType, Vector3 gSpawnLocation) {
		
		//object create method
		Quaternion gSpawnRotation = gObjectType.transform.rotation;
		Instantiate(gObjectType, gSpawnLocation, gSpawnRotation);
		
	}

}
