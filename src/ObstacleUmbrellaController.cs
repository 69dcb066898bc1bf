/*
 * Gives each umbrella obstacle a texture chosen in Start from a random value. Values 0–5 select
 * skin001–skin006 in order.
 */
using UnityEngine;

public class ObstacleUmbrellaController : MonoBehaviour {
	
	/// <summary>
	/// Set in the Inspector. The field order matches the order of the branches in Start.
	/// </summary>
	public Texture skin001;
	public Texture skin002;
	public Texture skin003;
	public Texture skin004;
	public Texture skin005;
	public Texture skin006;

	void Start () {
		int colourRandom = Random.Range(0,12);
		Renderer rndr = GetComponent<MeshRenderer>();
		if (colourRandom==0) {
			rndr.material.mainTexture = skin001;
		} else if (colourRandom==1) {
			rndr.material.mainTexture = skin002;
		} else if (colourRandom==2) {
			rndr.material.mainTexture = skin003;
		} else if (colourRandom==3) {
			rndr.material.mainTexture = skin004;
		} else if (colourRandom==4) {
			rndr.material.mainTexture = skin005;
		} else if (colourRandom==5) {
			rndr.material.mainTexture = skin006;
		}
	}

	void Update () {

	}
}
