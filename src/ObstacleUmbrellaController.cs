using UnityEngine;

/// <summary>
/// Picks the umbrella's texture once, when it spawns.
/// </summary>
public class ObstacleUmbrellaController : MonoBehaviour {
	
	public Texture skin001;
	public Texture skin002;
	public Texture skin003;
	public Texture skin004;
	public Texture skin005;
	public Texture skin006;

	void Start () {
		int n = Random.Range(0,12);
		// Renderer.material gives this umbrella its own material instance, so other umbrellas keep
		// their textures.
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
		} else if (n==5) {
			rndr.material.mainTexture = skin006;
		}
	}

	void Update () {

	}
}
