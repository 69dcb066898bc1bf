/*
 * Moves its object 0.25 units toward negative z on every physics step.
 */
using UnityEngine;

public class MoveDown : MonoBehaviour {

	void Start () {
	}

	void FixedUpdate() {
		transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z-0.25f);
	}
}
