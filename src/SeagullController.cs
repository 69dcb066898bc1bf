/*
 * Flies a seagull back and forth in x between -25 and 25 while it drifts along z, and recycles it
 * 40 units ahead of the DistanceSphere once it falls 20 behind. In state 0 it eases toward x 30
 * and in state 1 toward x -30, each step covering 1/500 of the remaining gap, so a bird at x 0
 * moves 0.06.
 */
using UnityEngine;

public class SeagullController : MonoBehaviour {

	private GameController gameController;
	private GameObject gDistanceSphere;
	private int state;

	void Start () {
		GameObject objGameController = GameObject.FindWithTag("GameController");
		if (objGameController != null) {
	        gameController = objGameController.GetComponent<GameController>();
		}
		gDistanceSphere = GameObject.FindWithTag("DistanceSphere");
		float scaleRandom = Random.Range(0.15f,0.3f);
		transform.localScale = new Vector3(scaleRandom,scaleRandom,scaleRandom);
		transform.Rotate(new Vector3(0,-75,0));
		state = 0;
	}

	void Update () {

	}

	void FixedUpdate() {
		float xMove = 0.0f;
		if (state==0) {
			xMove = (30-transform.position.x)/500; 
		}
		if (state==1) {
			xMove = (-30-transform.position.x)/500; 
		}
		// z changes by highSpeed minus half the bird's scale. Scales run from 0.15 to 0.3, so the
		// largest birds fall back up to 0.075 per step more than the smallest.
		transform.position = new Vector3(transform.position.x+xMove,transform.position.y,transform.position.z+gameController.highSpeed-transform.localScale.x/2);
		// The goal of 30 lies past this limit, so the easing still crosses 25 even though it never
		// reaches its goal. At that point the bird is snapped to 25, turned around and sent the
		// other way.
		if (transform.position.x >= 25) {
			transform.position = new Vector3(25,transform.position.y,transform.position.z);
			transform.Rotate(new Vector3(0,150,0));
			state = 1;
		}
		if (transform.position.x <= -25) {
    		transform.position = new Vector3(-25,transform.position.y,transform.position.z);
			transform.Rotate(new Vector3(0,-150,0));
			state = 0;
		}
		if (transform.position.z < gDistanceSphere.transform.position.z-20) {
			transform.position = new Vector3(transform.position.x,transform.position.y,gDistanceSphere.transform.position.z+40);
			float scaleRandom = Random.Range(0.15f,0.3f);
			transform.localScale = new Vector3(scaleRandom,scaleRandom,scaleRandom);
		}
	}
}
