/*
 * Starts the trophy system on the first frame, and also the veteran event when today's month and
 * day match the check in Start. It tracks the map number, which a prestige resets to 1 and any
 * other move raises by one, and it saves the game on quit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GFramework;

public class Gameplay : SingletonMono<Gameplay> {
	public static string sGameVersion = "1.0";

	public int NumPrestige = -1;
	public int mCurrentMap = 1;
	public bool isUseAdBuddiz;
	public float timeCountAppearFullBanner;
	public float timeMaxAppearFullBanner = 60f;
	public bool isStartedAppearFullBanner;
	public Image mBGFadeTutorial;

	void Start () {
		Singleton<TrophyManager>.instance.Init();
		if(DateTime.Today.Month == 11 && DateTime.Today.Day == 11){
			Singleton<VeteranManager>.instance.Init();
		}
	}

	public void GoToNewMap(bool isPrestige){
		mCurrentMap = isPrestige ? 1 : mCurrentMap + 1;
		Debug.Log("Map " + mCurrentMap);
	}

	void OnApplicationQuit(){
		Singleton<SaveGameManager>.instance.Save();
	}
}
