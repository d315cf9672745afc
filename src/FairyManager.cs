using UnityEngine;
using GFramework;

public class FairyManager : SingletonMono<FairyManager> {
	public int mRewardRainGold = 5;
	public int mRewardDiamond = 2;

	/// <summary>
	/// Half the rewards are gold rains, the other half diamonds.
	/// </summary>
	public void GetRandomReward(Vector3 position){
		if(Random.Range(0, 2) == 0){
			SingletonMono<GoldManager>.instance.AddRainGold(mRewardRainGold);
			Debug.Log("Reward: " + mRewardRainGold + " gold rains");
		}else{
			SingletonMono<GoldManager>.instance.AddDiamond(mRewardDiamond);
			Debug.Log("Reward: " + mRewardDiamond + " diamonds");
		}
	}
}
