using UnityEngine;
using System.Timers;

/// <summary>
/// Random.Range with ints excludes 5, so skin001 and skin002 each have a one in five chance and the
/// rest keep the default texture.
/// </summary>
public class ConchController : MonoBehaviour {

	public Texture skin001;
	public Texture skin002;

	// Use this for initialization
	void Start ()
	{
	
		//random colour change
		int colourRandom = Random.Range(0, 5);
		Renderer meshRend = GetComponent<MeshRenderer>();
		if (colourRandom == 0) {
			meshRend.material.mainTexture = skin001;
		} else if (colourRandom == 1) {
			meshRend.material.mainTexture = skin002;
		}

		//random scale change
		float scaleRandom = Random.Range(0.5f,1f);
		transform.localScale = new Vector3(scaleRandom, scaleRandom, scaleRandom);
		
		//random rotation
		transform.Rotate (new Vector3(0,0,Random.Range(0,360)));

	}
	
	// Update is called once per frame
	void Update ()
	{
	
		

	}

}
