/*
 * Holds one trophy's six level targets and diamond rewards, its progress value, reached level and
 * claimed-reward count, and drives its UI row. A reward is claimable while mCurrentLvl exceeds
 * mCurrentReward; claiming pays the next reward and advances the count.
 */
using UnityEngine;
using TapOrcUtility;
using UnityEngine.UI;
using GFramework;

public class TropyData  {		
	public long mCurrentValue = 0;
	public int mCurrentLvl = 0;
	public int mCurrentReward = 0;

	public long[] mTargetValue;
	public int[] mRewardDiamond;
	public UIPopUpInfoTrophiesElement mTrophyUI;
	public string mName;
	public Sprite mAvatar;
	public static int MAX_TROPHY_LVL = 6;

	Sprite mEnableBtnSpr;
	Sprite mDisableBrnSpr;

	/// <summary>
	/// mission and reward must each hold at least MAX_TROPHY_LVL ';'-separated numbers; fewer
	/// entries or non-numeric text make parsing throw.
	/// </summary>
	public TropyData(string mission, string reward, string name, string avatarSprName){
		mEnableBtnSpr = Resources.Load<Sprite>("UIImage/BtnImage/btn_upgrade_hero");
		mDisableBrnSpr = Resources.Load<Sprite>("UIImage/BtnImage/btn_unenable");

		mCurrentValue = 0;
		mCurrentLvl = 0;
		mCurrentReward = 0;

		mTargetValue = new long[MAX_TROPHY_LVL];
		mRewardDiamond = new int[MAX_TROPHY_LVL];

		string[] missionTable = mission.Split(';');
		string[] rewardTable = reward.Split(';');
		for(int i=0;i<MAX_TROPHY_LVL;i++){
			mTargetValue[i] = long.Parse(missionTable[i]);
			mRewardDiamond[i] = int.Parse(rewardTable[i]);
		}


		mName = name;
		mAvatar = Resources.Load<Sprite>("UIImage/TrophyImage/"+avatarSprName);
	}

	public void OnBtnReward(){
		// The button sprite doubles as the claim state: UpdateUI sets the disabled sprite when no
		// reward is pending, and this check relies on that.
		if(mTrophyUI.mRewardBtnImage.sprite==mDisableBrnSpr) return;

		SingletonMono<PopupManager>.instance.mPopUpInfoTrophies.AddDiamondEfx(mTrophyUI.mRewardBtn.gameObject.transform.position,mRewardDiamond[mCurrentReward]);
		mCurrentReward++;
		UpdateUI();
		Singleton<TrophyManager>.instance.UpdateNewIconUI();

		// Restarts the full-banner timestamp when the interval has elapsed or timing has not
		// started yet.
		if(SingletonMono<Gameplay>.instance.isUseAdBuddiz){
			if(Time.time-SingletonMono<Gameplay>.instance.timeCountAppearFullBanner > SingletonMono<Gameplay>.instance.timeMaxAppearFullBanner || !SingletonMono<Gameplay>.instance.isStartedAppearFullBanner){
				SingletonMono<Gameplay>.instance.timeCountAppearFullBanner = Time.time;
				SingletonMono<Gameplay>.instance.isStartedAppearFullBanner = true;
			} 
		}
	}

	public void InitUI(){
		mTrophyUI.mRewardBtn.onClick.AddListener(() => { OnBtnReward(); });
		mTrophyUI.mTrophyImage.sprite = mAvatar;
	}

	public void UpdateUI(){
		// Indexes are clamped to MAX_TROPHY_LVL-1, so a maxed trophy at level 6 keeps showing its
		// last target and reward.
		mTrophyUI.mTrophyNameTxt.text = mName.Replace("%d",mTargetValue[(mCurrentLvl>=MAX_TROPHY_LVL)?(MAX_TROPHY_LVL-1):mCurrentLvl].ToString());
		mTrophyUI.mDiamondRewardTxt.text = mRewardDiamond[(mCurrentReward>=MAX_TROPHY_LVL)?(MAX_TROPHY_LVL-1):mCurrentReward].ToString();
		mTrophyUI.mCurrentValueTxt.text = new TapOrcNumber(mCurrentValue).ToString()+"/"+new TapOrcNumber(mTargetValue[mCurrentLvl>=MAX_TROPHY_LVL?MAX_TROPHY_LVL-1:mCurrentLvl]).ToString();

		if(mCurrentLvl>mCurrentReward){
			mTrophyUI.mRewardBtnImage.sprite = mEnableBtnSpr;
		}else{
			mTrophyUI.mRewardBtnImage.sprite = mDisableBrnSpr;
		}

		// Stars are only switched on here, one per level reached.
		for(int i=0;i<mCurrentLvl;i++){
			mTrophyUI.mStarList[i].SetActive(true);
		}

		if(mCurrentLvl>=MAX_TROPHY_LVL){
			mTrophyUI.mCurrentValueTxt.gameObject.SetActive(false);
		}
	}

	public bool HaveTrophyReward(){
		return mCurrentLvl>mCurrentReward;
	}

	public void IncreLvl(){
		if(mCurrentLvl<=MAX_TROPHY_LVL-1) mCurrentLvl++;
	}

	public bool CanIncrLvl(){
		return mCurrentLvl<=MAX_TROPHY_LVL-1;
	}

	/// <summary>
	/// Produces value-level-reward, such as "12-2-1"; TrophyManager prefixes the trophy type.
	/// </summary>
	public string GetSaveString(){
		return mCurrentValue+"-"+mCurrentLvl+"-"+mCurrentReward;
	}
}
