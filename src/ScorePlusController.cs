/*
 * Shows a floating digit taken from the game controller's multiplierTotal, clamped to 1–9 and
 * fixed in Start. Each physics step then rebuilds the rotation from the FreeCamera's x rotation
 * and lifts the object 0.1 units.
 */
using UnityEngine;

public class ScorePlusController : MonoBehaviour {

	private GameController gameController;
	private GameObject gFreeCamera;
	public Texture[] numberTextures;

	void Start () {
		GameObject objGameController = GameObject.FindWithTag("GameController");
		if (objGameController != null) {
			gameController = objGameController.GetComponent<GameController>();
		}
		gFreeCamera = GameObject.FindWithTag("FreeCamera");
		int m = gameController.multiplierTotal;
		// A multiplierTotal of 0 shows digit 1 and a total of 12 shows digit 9. numberTextures
		// must hold ten entries because it is indexed by m.
		if (m<1) { m = 1; }
		if (m>9) { m = 9; }
		Renderer rendererM = GetComponent<MeshRenderer>();
		rendererM.material.mainTexture = numberTextures[m];
		transform.rotation = new Quaternion(gFreeCamera.transform.rotation.x,180,0,0);
		transform.position = new Vector3(transform.position.x,transform.position.y+0.1f,transform.position.z);
	}

	void Update () {

	}

	void FixedUpdate() {
		transform.rotation = new Quaternion(gFreeCamera.transform.rotation.x,180,0,0);
		transform.position = new Vector3(transform.position.x,transform.position.y+0.1f,transform.position.z);
	}
}
