using UnityEngine;
using System.Timers;

/// <summary>
/// Floating "+coin" label that faces the camera and rises 0.1 per physics tick.
/// </summary>
public class CoinPlusController : MonoBehaviour {
	
	private GameObject gFreeCamera;
	public Texture[] numberTextures;

	// Use this for initialization
	void Start () {
		
		//get free camera
		gFreeCamera = GameObject.FindWithTag ("FreeCamera");
		
		//change visual angle
		transform.rotation = new Quaternion (gFreeCamera.transform.rotation.x, 180f, 0f, 0f);
		// The Quaternion is built from raw components, not Euler angles, so 180 is not a rotation
		// in degrees.
		transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// Fixed Update is called once every physics update
	void FixedUpdate() {
		
		//face the camera and float upwards
		transform.rotation = new Quaternion (gFreeCamera.transform.rotation.x, 180f, 0f, 0f);
		transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);
		
	}
	
}
