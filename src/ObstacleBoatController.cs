/*
 * Gives each boat obstacle one of five textures, chosen at random with equal chance once in Start.
 */
using UnityEngine;

public class ObstacleBoatController : MonoBehaviour {
	
	/// <summary>
	/// Set in the Inspector. The branches below map the random values 0–4 to skin001–skin005 in
	/// that order.
	/// </summary>
	public Texture skin001;
	public Texture skin002;
	public Texture skin003;
	public Texture skin004;
	public Texture skin005;

	void Start () {
		// Integer Random.Range excludes its upper bound, so colourRandom is 0–4, one value per skin field.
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
		} else if (colourRandom==4) {
			rndr.material.mainTexture = skin005;
		}
	}

	void Update () {

	}
}
