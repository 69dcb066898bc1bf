using UnityEngine;

public class StarfishController : MonoBehaviour {
	
	public Texture skin001;
	public Texture skin002;
	public Texture skin003;
	
	void Start () {
		int n = Random.Range(0,5);
		Renderer rndr = GetComponent<MeshRenderer>();
		if (n==0) {
			rndr.material.mainTexture = skin001;
		} else if (n==1) {
			rndr.material.mainTexture = skin002;
		} else if (n==2) {
			rndr.material.mainTexture = skin003;
		}
		// A random size from 0.75 to 1.25 and a random turn about z make each starfish look
		// different.
		float r = Random.Range(0.75f,1.25f);
		transform.localScale = new Vector3(r,r,r);
		transform.Rotate(new Vector3(0,0,Random.Range(0,360)));
	}

	void Update () {

	}
}
