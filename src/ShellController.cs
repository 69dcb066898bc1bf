using UnityEngine;

public class ShellController : MonoBehaviour {
	
	public Texture skin001;
	public Texture skin002;
	public Texture skin003;
	public Texture skin004;
	
	void Start () {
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
		}
		// A random size from 0.3 to 0.6 and a random turn about z keep repeated shells from
		// looking the same.
		float r = Random.Range(0.3f,0.6f);
		transform.localScale = new Vector3(r,r,r);
		transform.Rotate(new Vector3(0,0,Random.Range(0,360)));
	}

	void Update () {

	}
}
