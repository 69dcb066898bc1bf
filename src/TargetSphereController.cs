/*
 * Start and Update are both empty, so the component adds no behavior at run time.
 */
using UnityEngine;

public class TargetSphereController : MonoBehaviour {

	void Start () {
	    
	}

	void Update () {

	}
}
