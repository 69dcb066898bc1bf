using UnityEngine;
using System.Timers;

/// <summary>
/// One dog in the pack; it follows a delayed copy of the target position and dies when it falls
/// behind after an obstacle hit.
/// </summary>
public class CorgiController : MonoBehaviour {
	
	private GameController gameController;

	private GameObject gTargetSphere;
	private GameObject gDistanceSphere;
	private GameObject gCamera;
	private Camera cam;
	private Animator anim;
	private Rigidbody rb;
	private int floorMask;                 // floor

	//animation stuffs
	public int deadCorgiTotal;
	public float displayCorgis;

	//movement stuffs
	private float camRayLength;            // raycast test
	private float speed;
	private float throttle;
	private float targetThrottle;
	private int reelLimit;
	private Vector3[] targetPosReel;

	//death stuffs
	private bool canDie;
	public bool isDead;


	// Called once before Update
	public void Start ()
	{
		
		deadCorgiTotal = 0;

		//instance stuff
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent <GameController>();
		}

		//target for mouse
		gTargetSphere = GameObject.FindWithTag ("TargetSphere");
		gDistanceSphere = GameObject.FindWithTag ("DistanceSphere");

		//get camera and not much else
		gCamera = GameObject.FindWithTag ("MainCamera");
		cam = gCamera.GetComponent<Camera>();
		anim = GetComponent<Animator>();
		rb = GetComponent<Rigidbody>();
		// Rotation is frozen so the run is driven only by MoveRotation; an attack hit unfreezes
		// it.
		rb.freezeRotation = true;

		//movement defaults
		camRayLength = 100f;
		speed = 20f;
		throttle = 1f;
		targetThrottle = 1f;
		// The reel array is sized once with 60 slots; later limits must not exceed this.
		reelLimit = 60;

		//setup array for corgi reel
		targetPosReel = new Vector3[reelLimit];
		for (int i = 0; i < reelLimit; i++) {
			// Filled with the target's start position so the first ticks aim at a valid point.
			targetPosReel[i] = gTargetSphere.transform.position;
		}


		//death check
		canDie = false;
		isDead = false;

		//layer mask for floor only
		floorMask = LayerMask.GetMask ("Raycast");

		//animation temp phase change
		anim.Play("Run",0, Random.Range(0f, 1f));

		//scale randomizer
		float scaleRandom = Random.Range(0.5f,1f);
		transform.localScale = new Vector3(scaleRandom, scaleRandom, scaleRandom);

	}

	//update every render tick
	void Update () {
		
	}
	
	//physics tick
	void FixedUpdate()
	{

		//only bother if alive
		if (isDead) {
			return;
		}

		//movement stuffs player
		if (gameController.treatActive) {
			// With a treat active only the first 20 slots are used, shortening the delay.
			reelLimit = 20;
		} else {
			reelLimit = 60;
		}

		//reel movement
		targetPosReel [0] = Vector3.zero;
		
		//go down the line
		for (int i = 0; i < reelLimit - 1; i++) {
			// Shifts every used slot down by one, so slot 0 holds the position from earlier ticks.
			targetPosReel[i] = targetPosReel[i+1];;
		}

		//which speed
		float targetPickReel;
		targetPickReel = gDistanceSphere.transform.position.z - rb.transform.position.z;
		// Integer division: 60/10 gives 6 and 20/10 gives 2, so each unit of distance behind the
		// distance sphere moves the write slot by 6 or 2.
		targetPickReel *= reelLimit / 10;
		if (targetPickReel < 0) {
			targetPickReel = 0;
		}
		// Clamped to 0 to reelLimit-1 so the cast to int is a valid index.
		if (targetPickReel > reelLimit - 1) {
			targetPickReel = reelLimit - 1;
		}
		int targetReelRow = (int) targetPickReel;

		//lag the reel
		targetPosReel[(reelLimit - 1) - ((reelLimit - 1) - targetReelRow)] = gTargetSphere.transform.position;
		for (int i = (reelLimit - 1) - ((reelLimit - 1) - targetReelRow); i < reelLimit - 1; i++) {
			targetPosReel[i] = gTargetSphere.transform.position;
		}

		//make throttle fluctuate
		if (throttle < targetThrottle) {
			// Throttle eases by 0.01 per tick toward the target.
			throttle = throttle + 0.01f;
		}
		if (throttle > targetThrottle) {
			throttle = throttle - 0.01f;
		}

		// Float division since displayCorgis is a float; as dogs die the range narrows, e.g. with
		// half dead the bounds are 1.875 and 1.15.
		float higherSpeed = 1.95f - 0.15f*(deadCorgiTotal / displayCorgis);
		float lowerSpeed = 0.5f + 1.3f*(deadCorgiTotal / displayCorgis);
		if (gameController.treatActive) {
			higherSpeed = 1.95f;
			lowerSpeed = 1.95f;
		}

		//new target throttle at target
		if (throttle > targetThrottle - 0.05f && throttle < targetThrottle + 0.05f) {
			// A new random throttle is chosen only once the current one is within 0.05 of the last
			// target.
			targetThrottle = Random.Range(lowerSpeed, higherSpeed);
		}

		//always reset drift
		rb.velocity = Vector3.zero;
		rb.angularVelocity = Vector3.zero;

		//move to target position
		Ray camRay = cam.ScreenPointToRay (targetPosReel[0]);
		RaycastHit floorHit;

		//move based on raycast
		if (Physics.Raycast (camRay, out floorHit, camRayLength, floorMask)) {

			//towards target
			Vector3 playerToMouse = floorHit.point - transform.position;
			// Flattened so the dog turns and pushes only in the horizontal plane.
			playerToMouse.y = 0f;
			Quaternion newRotation = Quaternion.LookRotation (playerToMouse);
			rb.MoveRotation(newRotation);

			//animation increases speed with distance
			rb.AddForce(playerToMouse * speed * throttle);

		}

		//left right limits
		if (transform.position.x > 5.75) {
			// Keeps the dog within x of -5.75 to 5.75.
			transform.position = new Vector3(5.75f, transform.position.y, transform.position.z);
		}
		if (transform.position.x < -5.75) {
			transform.position = new Vector3(-5.75f, transform.position.y, transform.position.z);
		}


		//corgi death control
		if (!canDie) {

			//back of world control
			if (transform.position.z < gDistanceSphere.transform.position.z - 10) {
				// Before any obstacle hit a dog is pinned 10 behind the distance sphere instead of
				// dying.
				transform.position = new Vector3(transform.position.x, transform.position.y, gDistanceSphere.transform.position.z - 10);
			}

		} else {

			//back of world control
			if (transform.position.z < gDistanceSphere.transform.position.z - 11) {
				// After an obstacle hit, dropping 11 behind kills the dog.
				isDead = true;

				//poof
				spawn_obj (gameController.gParticlesPoof, new Vector3(transform.position.x, transform.position.y, gDistanceSphere.transform.position.z - 9));

				//sound effect
				gameController.audioSourceComponent.PlayOneShot(gameController.bark4);
			}

		}
	}

	void OnCollisionEnter	(Collision collision)
	{
		//normal death by next in line
		if (collision.gameObject.tag == "Obstacle") {
			// An ordinary obstacle only allows death later; it does not kill by itself.
			canDie = true;
		}

		//harsh death by attack directly
		if (collision.gameObject.tag == "AttackObstacle") {

			//ragdoll fling on mesh
			rb.freezeRotation = false;
			// Freeing all constraints lets the explosion force tumble the body.
			rb.constraints = RigidbodyConstraints.None;
			rb.AddExplosionForce(100f, new Vector3(transform.position.x, transform.position.y, transform.position.z+1), 100, 10);
			
			//death and particles
			canDie = true;
			isDead = true;
			spawn_obj (gameController.gParticlesPow, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z));
			gameController.attackObstacleKill ++;
		}

	}

	private void spawn_obj(GameObject gObjectType, Vector3 gSpawnLocation) {
		
		//object create method
		Quaternion gSpawnRotation = gObjectType.transform.rotation;
		Instantiate(gObjectType, gSpawnLocation, gSpawnRotation);
		
	}

	/// <summary>
	/// Each item is applied only if its type matches its slot and it is both unlocked and toggled
	/// on.
	/// </summary>
	public void dress_corgi(ClothingUnlock skin, ClothingUnlock collar, ClothingUnlock hat, ClothingUnlock outfit) {
		
		//remove all clothing first
		undress_corgi ();
		
		//skin check
		if (skin.unlockType == "skin") {
			if (skin.unlocked) {
				if (skin.toggledOn) {
					// The child named "Final_Corgi" must exist or Find returns null and this line
					// throws.
					GameObject finalCorgiSkin = transform.Find("Final_Corgi").gameObject;
					Renderer finalCorgiRenderer = finalCorgiSkin.GetComponent<SkinnedMeshRenderer>();
					finalCorgiRenderer.material.mainTexture = skin.clothingTexture;
				}
			}
		}
		
		//collar check
		if (collar.unlockType == "collar") {
			if (collar.unlocked) {
				if (collar.toggledOn) {
					GameObject finalCorgiMesh = transform.Find(collar.subMeshName).gameObject;
					Renderer finalCorgiRenderer = finalCorgiMesh.GetComponent<SkinnedMeshRenderer>();
					finalCorgiRenderer.material.mainTexture = collar.clothingTexture;
					finalCorgiRenderer.enabled = true;
				}
			}
		}
		
		//hat check
		if (hat.unlockType == "hat") {
			if (hat.unlocked) {
				if (hat.toggledOn) {
					GameObject finalCorgiMesh = transform.Find(hat.subMeshName).gameObject;
					Renderer finalCorgiRenderer = finalCorgiMesh.GetComponent<SkinnedMeshRenderer>();
					finalCorgiRenderer.material.mainTexture = hat.clothingTexture;
					finalCorgiRenderer.enabled = true;
				}
			}
		}
		
		//outfit check
		if (outfit.unlockType == "outfit") {
			if (outfit.unlocked) {
				if (outfit.toggledOn) {
					GameObject finalCorgiMesh = transform.Find(outfit.subMeshName).gameObject;
					Renderer finalCorgiRenderer = finalCorgiMesh.GetComponent<SkinnedMeshRenderer>();
					finalCorgiRenderer.material.mainTexture = outfit.clothingTexture;
					finalCorgiRenderer.enabled = true;
				}
			}
		}
		
	}
	
	public void undress_corgi() {
		
	}

}
