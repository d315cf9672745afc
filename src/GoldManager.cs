/*
 * Holds the player's gold, diamonds and relics and logs each new total; a gold rain pays
 * goldPerRain per count, so 5 rains at the default 100 add 500 gold.
 */
using UnityEngine;
using GFramework;

public class GoldManager : SingletonMono<GoldManager> {
	public long gold;
	public int diamonds;
	public int relics;
	public long goldPerRain = 100;

	public long GetRainGold(int count){
		return count * goldPerRain;
	}

	public void AddRainGold(int count){
		AddGold(GetRainGold(count));
	}

	public void AddGold(long value){
		gold += value;
		Debug.Log("Gold: " + gold);
	}

	public void AddDiamond(int value){
		diamonds += value;
		Debug.Log("Diamonds: " + diamonds);
	}

	public void AddRelic(int value){
		relics += value;
		Debug.Log("Relics: " + relics);
	}
}
