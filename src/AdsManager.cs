/*
 * Keeps an ordered list of video ad providers, creates and initializes them on Start, and sends
 * playback to the first provider that reports a ready video. Providers derive from AdsProvider,
 * which stores the caller's completion callback and invokes it from OnWatchVideoFinish.
 */
using UnityEngine;
using GFramework;
using System.Collections.Generic;

public class AdsManager : SingletonMono<AdsManager> {

	enum LISTADS{
		UNITYADS,
		COLONYADS,
		VUNGLEADS,

	}

	List<LISTADS> mListAds;

	List<AdsProvider> mListAvailableAds;

	/// <summary>
	/// Only UNITYADS and COLONYADS are registered, so Unity Ads is always tried before AdColony.
	/// </summary>
	public AdsManager(){
		mListAds=new List<LISTADS>();
		mListAds.Add(LISTADS.UNITYADS);
		mListAds.Add(LISTADS.COLONYADS);
		mListAvailableAds = new List<AdsProvider>();
	}

	void Start () {
		foreach(LISTADS i in mListAds)
		{
			switch (i) {
			case LISTADS.UNITYADS:
				mListAvailableAds.Add (new UnityAds ());
				break;
			case LISTADS.COLONYADS:
				mListAvailableAds.Add(new ColonyAds());
				break;
			case LISTADS.VUNGLEADS:
				mListAvailableAds.Add(new VungleAds());
				break;
			}
		}
		foreach(AdsProvider ads in mListAvailableAds)
			ads.InitializeAds ();
	}

	void CheckVideoAgain()
	{
		foreach(AdsProvider ads in mListAvailableAds)
			ads.CheckInit();
	}

	/// <summary>
	/// Returns once the first available provider starts its video; if no provider is ready,
	/// afterWatch is never invoked.
	/// </summary>
	public void PlayeVideo(CallbackOnVideoFinish afterWatch)
	{
		foreach(AdsProvider ads in mListAvailableAds)
		{
			if(ads.IsVideoAvailable())
			{
				ads.PlayeVideo(afterWatch);
				return;
			}
		}
		Debug.Log ("Nothing Ads Available");
	}

	public bool IsReadyVideo()
	{
		foreach(AdsProvider ads in mListAvailableAds)
		{
			if(ads.IsVideoAvailable())
				return true;
		}
		return false;
	}

}

public class AdsProvider
{
	public CallbackOnVideoFinish callbackvideo;

	public virtual void InitializeAds()
	{
	}

	public virtual bool IsVideoAvailable()
	{
		return false;
	}

	public virtual void CheckInit()
	{
	}

	public virtual void PlayeVideo(CallbackOnVideoFinish afterWatch)
	{
	}

	/// <summary>
	/// Subclasses assign callbackvideo before showing an ad; a null callback is skipped.
	/// </summary>
	public virtual void OnWatchVideoFinish(bool isfinished)
	{
		if(callbackvideo!=null)
			callbackvideo (isfinished);
	}

}
