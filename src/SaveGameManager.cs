/*
 * Keeps progress in PlayerPrefs: the constructor reads trophy data, the tutorial flag and the
 * version once. Save writes all three back, taking trophy data from TrophyManager and the version
 * from Gameplay, and then flushes. Sound levels and the payment flag are written as soon as they
 * are set.
 */
using UnityEngine;
using GFramework;

public class SaveGameManager : Singleton<SaveGameManager> {
	public string mSGTrophyDatas;
	public bool mSGDoneTutorial;
	public string mSGGameVersion;
	int mLevelSoundMusic;
	int mLevelSFX;

	public SaveGameManager(){
		mSGTrophyDatas = PlayerPrefs.GetString("TrophyDatas", "");
		mSGDoneTutorial = PlayerPrefs.GetInt("DoneTutorial", 0) == 1;
		mSGGameVersion = PlayerPrefs.GetString("GameVersion", "");
	}

	public bool LoadIsPayment(){
		return PlayerPrefs.GetInt("IsPayment", 0) == 1;
	}

	public void SetSaveIsPayment(){
		PlayerPrefs.SetInt("IsPayment", 1);
	}

	public void LoadSaveSound(){
		mLevelSoundMusic = PlayerPrefs.GetInt("SoundMusic", 2);
		mLevelSFX = PlayerPrefs.GetInt("SFX", 3);
	}

	/// <summary>
	/// Both levels stay 0 until LoadSaveSound runs; only then do the defaults 2 and 3 apply when
	/// nothing is stored.
	/// </summary>
	public int isCheckSoundMusic(){
		return mLevelSoundMusic;
	}

	public int isCheckSFX(){
		return mLevelSFX;
	}

	public void SetOnSoudnMusic(int level){
		mLevelSoundMusic = level;
		PlayerPrefs.SetInt("SoundMusic", level);
	}

	public void SetOnSFX(int level){
		mLevelSFX = level;
		PlayerPrefs.SetInt("SFX", level);
	}

	public void Save(){
		PlayerPrefs.SetString("TrophyDatas", Singleton<TrophyManager>.instance.GetSaveString());
		PlayerPrefs.SetInt("DoneTutorial", mSGDoneTutorial ? 1 : 0);
		PlayerPrefs.SetString("GameVersion", Gameplay.sGameVersion);
		PlayerPrefs.Save();
	}
}
