/*
 * Holds the pieces of one trophy row as AddItemTrophy builds them, with one star object per trophy
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopUpInfoTrophiesElement : MonoBehaviour {
	public Button mRewardBtn;
	public Image mRewardBtnImage;
	public Image mTrophyImage;
	public Text mTrophyNameTxt;
	public Text mDiamondRewardTxt;
	public Text mCurrentValueTxt;
	public GameObject[] mStarList;
}
