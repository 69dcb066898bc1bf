/*
 * Spins its object steadily about all three axes, at 30, 60 and 90 degrees per second.
 */
using UnityEngine;

public class RandomRotate : MonoBehaviour {
	    
	void Start () {

	}

	void Update () {

	}

	void FixedUpdate() {
		transform.Rotate(new Vector3(30, 60, 90) * Time.deltaTime);
	}
}
