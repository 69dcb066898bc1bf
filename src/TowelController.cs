/*
 * Gives each towel one of twelve Inspector-assigned textures at random when it starts. The branch
 * chain maps each value 0–11 to skin001–skin012 in order, so each skin has a one-in-twelve chance.
 * Update is empty, so the texture never changes after Start.
 */
using UnityEngine;

public class TowelController : MonoBehaviour {
	
	/// <summary>
	/// Set in the Inspector. A field left unassigned sets the material's main texture to null when
	/// its value is drawn.
	/// </summary>
	public Texture skin001;
	public Texture skin002;
	public Texture skin003;
	public Texture skin004;
	public Texture skin005;
	public Texture skin006;
	public Texture skin007;
	public Texture skin008;
	public Texture skin009;
	public Texture skin010;
	public Texture skin011;
	public Texture skin012;

	void Start () {
		// The upper bound of 12 is exclusive, so colourRandom is 0–11. A new skin needs a higher bound and
		// another branch.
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
		} else if (colourRandom==6) {
			rndr.material.mainTexture = skin007;
		} else if (colourRandom==7) {
			rndr.material.mainTexture = skin008;
		} else if (colourRandom==8) {
			rndr.material.mainTexture = skin009;
		} else if (colourRandom==9) {
			rndr.material.mainTexture = skin010;
		} else if (colourRandom==10) {
			rndr.material.mainTexture = skin011;
		} else if (colourRandom==11) {
			rndr.material.mainTexture = skin012;
		}
	}

	void Update () {

	}
}
