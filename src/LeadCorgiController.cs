/*
 * Keeps a corgi model just ahead of the main camera and dresses it from clothing unlock records.
 * Each frame Update pins it to the camera's x, at height 0 and 10 units further along z, and
 * destroys it once exitStage is set. dress_corgi handles four slots, skin, collar, hat and outfit,
 * and applies each one only when its type matches the slot and it is both unlocked and toggled on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class LeadCorgiController : MonoBehaviour {
	
	/// <summary>
	/// Set from outside the class; the next Update after it becomes true destroys the object.
	/// </summary>
	public bool exitStage;
	private GameObject gCamera;
	
	void Start() {
		exitStage = false;
		gCamera = GameObject.FindWithTag("MainCamera");
	}

	void Update() {
		transform.position = new Vector3(gCamera.transform.position.x, 0, gCamera.transform.position.z+10);
		if (exitStage) {
			Destroy(gameObject);
		}
	}
	
	public void dress_corgi(ClothingUnlock skin, ClothingUnlock collar, ClothingUnlock hat, ClothingUnlock outfit) {
		
		undress_corgi();
		
		// Skin retextures the fixed body child "Final_Corgi" and leaves its renderer's enabled
		// state alone; the other slots look up their own child by subMeshName and also switch its
		// renderer on.
		if (skin.unlockType == "skin" && skin.unlocked && skin.toggledOn) {
			Renderer bodyRenderer = transform.Find ("Final_Corgi").GetComponent<SkinnedMeshRenderer>();
			bodyRenderer.material.mainTexture = skin.clothingTexture;
		}
		
		if (collar.unlockType == "collar" && collar.unlocked && collar.toggledOn) {
			Renderer collarRenderer = transform.Find (collar.subMeshName).GetComponent<SkinnedMeshRenderer>();
			collarRenderer.material.mainTexture = collar.clothingTexture;
			collarRenderer.enabled = true;
		}
		
		if (hat.unlockType == "hat" && hat.unlocked && hat.toggledOn) {
			Renderer hatRenderer = transform.Find (hat.subMeshName).GetComponent<SkinnedMeshRenderer>();
			hatRenderer.material.mainTexture = hat.clothingTexture;
			hatRenderer.enabled = true;
		}
		
		if (outfit.unlockType == "outfit" && outfit.unlocked && outfit.toggledOn) {
			Renderer outfitRenderer = transform.Find (outfit.subMeshName).GetComponent<SkinnedMeshRenderer>();
			outfitRenderer.material.mainTexture = outfit.clothingTexture;
			outfitRenderer.enabled = true;
		}
	}
	
	public void undress_corgi() {
	}
}
