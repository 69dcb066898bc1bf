/*
 * Destroys its object on any physics step where its z is more than 5 below the main camera's, so
 * with the camera at z 100 anything below 95 is removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LowerScreenLimit : MonoBehaviour {
	
	private GameObject gCamera;
	
	void Start () {
		gCamera = GameObject.FindWithTag("MainCamera");
	}

	void Update () {

	}

	void FixedUpdate() {
		Vector3 v3position = transform.position;
		if (v3position.z < gCamera.transform.position.z-5) {
			Destroy(gameObject);
		}
	}
}
