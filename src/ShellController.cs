/*
 * Gives each shell a random texture from its four skins, a uniform scale between 0.3 and 0.6, and
 * a random roll about z. All three are set once in Start.
 */
using UnityEngine;

public class ShellController : MonoBehaviour {
	
	public Texture skin001;
	public Texture skin002;
	public Texture skin003;
	public Texture skin004;
	
	void Start () {
		int colourRandom = Random.Range(0,5);
		Renderer rndr = GetComponent<MeshRenderer>();
		if (colourRandom==0) {
			rndr.material.mainTexture = skin001;
		} else if (colourRandom==1) {
			rndr.material.mainTexture = skin002;
		} else if (colourRandom==2) {
			rndr.material.mainTexture = skin003;
		} else if (colourRandom==3) {
			rndr.material.mainTexture = skin004;
		}
		float scaleRandom = Random.Range(0.3f,0.6f);
		transform.localScale = new Vector3(scaleRandom,scaleRandom,scaleRandom);
		// Integer Random.Range excludes 360, which gives whole degrees from 0 to 359.
		transform.Rotate(new Vector3(0,0,Random.Range(0,360)));
	}

	void Update () {

	}
}
