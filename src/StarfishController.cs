/*
 * Gives each starfish a random texture from its three skins, a uniform scale between 0.75 and
 * 1.25, and a random whole-degree roll about z. All three are fixed in Start.
 */
using UnityEngine;

public class StarfishController : MonoBehaviour {
	
	public Texture skin001;
	public Texture skin002;
	public Texture skin003;
	
	void Start () {
		int colourRandom = Random.Range(0,5);
		Renderer rndr = GetComponent<MeshRenderer>();
		if (colourRandom==0) {
			rndr.material.mainTexture = skin001;
		} else if (colourRandom==1) {
			rndr.material.mainTexture = skin002;
		} else if (colourRandom==2) {
			rndr.material.mainTexture = skin003;
		}
		float scaleRandom = Random.Range(0.75f,1.25f);
		transform.localScale = new Vector3(scaleRandom,scaleRandom,scaleRandom);
		transform.Rotate(new Vector3(0,0,Random.Range(0,360)));
	}

	void Update () {

	}
}
