/*
 * Keeps a water object and two froth particle copies around the camera. The water tracks the
 * camera's z on each fixed step. Each froth copy that falls more than 80 units behind the camera
 * jumps to 100 units ahead, so the two leapfrog along the camera's path.
 */
using UnityEngine;

public class WaterBaseController : MonoBehaviour {

    public GameObject gParticlesWaterFroth;
    GameObject gCamera;
    GameObject gFroth1;
    GameObject gFroth2;

	void Start () {
        // Get a reference to the camera
        gCamera = GameObject.FindWithTag("MainCamera");

        // Create various froth billboards to add to the movement of the waves
        Vector3 instantiatePosition = new Vector3(transform.position.x,0.2f,20.0f);
        // The copies start 100 units apart in z, at the water's x and a fixed height of 0.2.
        gFroth1 = Instantiate(gParticlesWaterFroth, instantiatePosition, gParticlesWaterFroth.transform.rotation);
        instantiatePosition = new Vector3(transform.position.x,0.2f,120.0f);
        gFroth2 = Instantiate(gParticlesWaterFroth, instantiatePosition, gParticlesWaterFroth.transform.rotation);
	}

	void Update () {

	}

    void FixedUpdate() {
        // Set the water to follow the camera
        transform.position = new Vector3(transform.position.x,transform.position.y,gCamera.transform.position.z + 10.0f);
        // Only z changes when a copy is recycled; x and y keep their spawn values.
        if(gFroth1.transform.position.z < gCamera.transform.position.z - 80.0f)
        {
            gFroth1.transform.position = new Vector3(gFroth1.transform.position.x, gFroth1.transform.position.y, gCamera.transform.position.z + 100.0f);
        }
        if(gFroth2.transform.position.z < gCamera.transform.position.z - 80.0f)
        {
            gFroth2.transform.position = new Vector3(gFroth2.transform.position.x, gFroth2.transform.position.y, gCamera.transform.position.z + 100.0f);
        }
    }
}
