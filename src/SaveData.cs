using UnityEngine;
using System.Timers;
using System;

//just data saved between sessions

[Serializable]
class SaveData
{

	/// <summary>
	/// The four tallies count coin purchases separately.
	/// </summary>
	public int coinBuyTallyA;
	public int coinBuyTallyB;
	public int coinBuyTallyC;
	public int coinBuyTallyD;
	
	//all basic settings from menu options
	public bool handTutorialDone;
	public bool levelTutorialDone;
	public bool chestTutorialDone;
	public bool shadowsOn;
	public bool resolutionOn;

	//tax and advert stuff
	public DateTime lastAd;
	public DateTime lastGift;
	public DateTime lastScore;
	public DateTime lastInGame;
	public int adIncriment;

	//amount
	public int coinsGathered;
	public int coinsScored;
	
	//current session information
	public int saveCoin;
	public int saveScore;
	public int saveTreat;
	public int saveBall;
	public int saveClock;
	
	//all player unlockables
	public bool[,] saveUnlocks;

	public SaveData()
	{

		coinBuyTallyA = 0;
		coinBuyTallyB = 0;
		coinBuyTallyC = 0;
		coinBuyTallyD = 0;
		
		//defaults
		handTutorialDone = false;
		levelTutorialDone = false;
		chestTutorialDone = false;
		shadowsOn = true;
		resolutionOn = true;

		//advert and tax
		lastAd = DateTime.MinValue;
		lastGift = DateTime.MinValue;
		lastScore = DateTime.MinValue;
		lastInGame = DateTime.MinValue;
		// Starts at 1, not 0.
		adIncriment = 1;

		//game statistics
		coinsGathered = 0;
		coinsScored = 0;
		saveCoin = 0;
		saveScore = 0;
		saveTreat = 0;
		saveBall = 0;
		saveClock = 0;

		//setup unlocks to all no
		saveUnlocks = new bool[200,2];
		for (int i = 0; i < 200; i++) {
			saveUnlocks[i, 0] = false;
			saveUnlocks[i, 1] = false;
			
		}
		
	}
}
