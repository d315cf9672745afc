/*
 * Makes trophy rows as separately named objects and credits trophy diamonds straight to the
 * scene's GoldManager.
 */
using UnityEngine;
using UnityEngine.UI;
using GFramework;

public class PopUpInfoTrophies : MonoBehaviour {
	public GameObject mNewIcon;
	int mCountRows;

	/// <summary>
	/// Builds one trophy row; its reward button is named TrophyReward and the row's number.
	/// </summary>
	public UIPopUpInfoTrophiesElement AddItemTrophy(){
		// The post-increment numbers rows from 0 and never reuses a number: the first call makes
		// TrophyRow0, TrophyReward0 and stars from TrophyStar0_0 on, and the second call makes
		// TrophyRow1.
		string row = mCountRows++.ToString();
		UIPopUpInfoTrophiesElement element = new GameObject("TrophyRow" + row).AddComponent<UIPopUpInfoTrophiesElement>();
		element.mRewardBtn = new GameObject("TrophyReward" + row).AddComponent<Button>();
		element.mRewardBtnImage = element.mRewardBtn.gameObject.AddComponent<Image>();
		element.mTrophyImage = new GameObject("TrophyImage" + row).AddComponent<Image>();
		element.mTrophyNameTxt = new GameObject("TrophyName" + row).AddComponent<Text>();
		element.mDiamondRewardTxt = new GameObject("TrophyDiamonds" + row).AddComponent<Text>();
		element.mCurrentValueTxt = new GameObject("TrophyValue" + row).AddComponent<Text>();
		// There is one star object per trophy level, all made inactive, so a new row shows no
		// stars until other code turns some on.
		element.mStarList = new GameObject[TropyData.MAX_TROPHY_LVL];
		for(int i = 0; i < element.mStarList.Length; i++){
			element.mStarList[i] = new GameObject("TrophyStar" + row + "_" + i);
			element.mStarList[i].SetActive(false);
		}
		return element;
	}

	public void AddDiamondEfx(Vector3 position, int diamonds){
		SingletonMono<GoldManager>.instance.AddDiamond(diamonds);
	}
}
