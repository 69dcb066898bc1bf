/*
 * Plain data for one clothing or skin option: flags, names, rarity, coin price, texture and icon,
 * all set by the constructor.
 */
using UnityEngine;
using System.Timers;

public class ClothingUnlock {

	public bool inUse;
	public bool unlocked;
	public bool toggledOn;
	public string unlockName;
	/// <summary>
	/// dress_corgi applies an item only when this matches its slot: skin, collar, hat or outfit.
	/// </summary>
	public string unlockType;
	/// <summary>
	/// Name of the child object that dress_corgi finds, textures and enables for collar, hat and
	/// outfit items.
	/// </summary>
	public string subMeshName;
	public string rarity;
	public int coinPrice;
	public Texture clothingTexture;
	public Sprite clothingIcon;

	public ClothingUnlock (bool inUse, bool unlocked, bool toggledOn, string unlockName, string unlockType, string subMeshName, string rarity, int coinPrice, Texture clothingTexture, Sprite clothingIcon)
	{
		
		this.inUse = inUse;
		this.unlocked = unlocked;
		this.toggledOn = toggledOn;
		this.unlockName = unlockName;
		this.unlockType = unlockType;
		this.subMeshName = subMeshName;
		this.rarity = rarity;
		this.coinPrice = coinPrice;
		this.clothingTexture = clothingTexture;
		this.clothingIcon = clothingIcon;

	}

	// Use this for initialization
	void Start () { 

		

	}

	// Update is called once per frame
	void Update () {
		
		

	}

}
