using UnityEngine;
using System.Timers;

/// <summary>
/// Destroys this object once it rises to within 10 units below the main camera's height.
/// </summary>
public class AboveCameraLimit : MonoBehaviour {

	private GameObject gCamera;

	// Use this for initialization
	void Start () {
		gCamera = GameObject.FindWithTag ("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Fixed Update is called once every physics update
	void FixedUpdate() {

		// The camera is looked up once in Start, so a missing MainCamera tag fails here on every
		// physics tick.
		if (transform.position.y > gCamera.transform.position.y - 10f) {
			Destroy(gameObject);
		}

	}

}
