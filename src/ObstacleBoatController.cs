using UnityEngine;

public class ObstacleBoatController : MonoBehaviour {
	
	public Texture skin001;
	public Texture skin002;
	public Texture skin003;
	public Texture skin004;
	public Texture skin005;

	void Start () {
		// Integer Random.Range excludes its upper bound, so n is 0–4, one value per skin field.
		int n = Random.Range(0,5);
		Renderer rndr = GetComponent<MeshRenderer>();
		if (n==0) {
			rndr.material.mainTexture = skin001;
		} else if (n==1) {
			rndr.material.mainTexture = skin002;
		} else if (n==2) {
			rndr.material.mainTexture = skin003;
		} else if (n==3) {
			rndr.material.mainTexture = skin004;
		} else if (n==4) {
			rndr.material.mainTexture = skin005;
		}
	}

	void Update () {

	}
}
