/*
 * Drives a thrown object that sits idle until a collider tagged Corgi enters its trigger, then
 * flies forward at the game controller's highSpeed in a spinning arc. Every corgi touch restarts
 * the arc, reverses the spin, raises the shared multiplier and spawns effects, with a five-tick
 * cooldown between touches. It removes itself with poof particles once it falls below y 0 or,
 * while airborne, touches anything not tagged Corgi.
 */
using UnityEngine;
using System.Timers;

public class Bounce : MonoBehaviour {

	private GameController gameController;

	/// <summary>
	/// 0 while waiting to be hit and 1 while airborne; nothing sets any other value.
	/// </summary>
	private int state;
	private float gravFloat;
	private int rotationAngle;
	private int cooldown;

	// Use this for initialization
	void Start () {
		//get components
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		
		state = 0;
		gravFloat = 0;
		rotationAngle = 90;
		cooldown = 0;

	}

	// Fixed Update is called once every physics update
	void FixedUpdate() {

		//cooldown control
		if (cooldown > 0) {
			cooldown--;
		} else {
			cooldown = 0;
		}

		//jump
		if (state == 1) {

			gravFloat += 0.01f;

			// The vertical step is 0.25 minus gravFloat, which grows by 0.01 each tick, so the
			// object rises for about the first 24 ticks, stalls near tick 25 and falls after that;
			// each reset of gravFloat starts a fresh arc.
			transform.position = new Vector3(transform.position.x, transform.position.y + 0.25f - gravFloat, transform.position.z + gameController.highSpeed);
			transform.Rotate (new Vector3(rotationAngle * 0.3f, rotationAngle * 0.6f, rotationAngle * 1) * Time.deltaTime);

			if (transform.position.y < 0) {

				//poofs
				spawn_obj(gameController.gParticlesPoof, transform.position);
				spawn_obj(gameController.gParticlesPoof, transform.position);

				//destroy myself
				Destroy(gameObject);
			}

		}

	}

	void OnTriggerEnter (Collider other)
	{

		//skip loop early if recently done
		if (cooldown > 0) {
			return;
		}

		//first time state change
		if (state == 0) {

			if (other.tag == "Corgi") {
				state = 1;
				// Blocks OnTriggerEnter for the next five physics ticks so that one contact is not
				// counted as several touches.
				cooldown = 5;
				
				//multiplier up
				if (gameController.multiplierTotal < 3) {
					gameController.multiplierTotal = gameController.multiplierTotal + 1;
				}
				gameController.update_multiplier_total();

				//ball check
				if (gameController.ballActive) {
					// While the ball is active the multiplier is forced to its cap of 3, whatever
					// the step above gave.
					gameController.multiplierTotal = 3;
				}
				gameController.update_multiplier_total();
				
				//effects
				spawn_obj(gameController.gParticlesPow, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z));
				spawn_obj(gameController.gMultiplierPlus, new Vector3(other.transform.position.x, 1f, other.transform.position.z));

			}

		} else if (state == 1) {

			//go back and forwards
			if (other.tag == "Corgi") {

				//reset gravfloat
				gravFloat = 0;
				rotationAngle = -rotationAngle;
				cooldown = 5;

				//multiplier up
				if (gameController.multiplierTotal < 3) {
					gameController.multiplierTotal = gameController.multiplierTotal + 1;
				}
				gameController.update_multiplier_total();

				//ball check
				if (gameController.ballActive) {
					gameController.multiplierTotal = 3;
				}
				gameController.update_multiplier_total();

				//effects
				spawn_obj(gameController.gParticlesPow, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z));
				spawn_obj(gameController.gMultiplierPlus, new Vector3(other.transform.position.x, 1f, other.transform.position.z));

			} else {

				//kill if hit obstacle
				spawn_obj(gameController.gParticlesPoof, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.5f));
				spawn_obj(gameController.gParticlesPoof, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.5f));
				Destroy (gameObject);

			}

		}

	}

	/// <summary>
	/// Spawns the prefab with the prefab's own stored rotation.
	/// </summary>
	private void spawn_obj(GameObject gObjectType, Vector3 gSpawnLocation) {
		
		//object create method
		Quaternion gSpawnRotation = gObjectType.transform.rotation;
		Instantiate(gObjectType, gSpawnLocation, gSpawnRotation);
		
	}

}
