/*
 * Every override keeps the base defaults, so IsVideoAvailable returns false and AdsManager never
 * plays through this provider.
 */
using UnityEngine;

public class VungleAds : AdsProvider {

	public override void InitializeAds()
	{
	}

	public override bool IsVideoAvailable()
	{
		return false;
	}

	public override void CheckInit()
	{
	}

	public override void PlayeVideo(CallbackOnVideoFinish afterwatch)
	{
	}

	/// <summary>
	/// Reports true only for a completed view, and logs the watch details.
	/// </summary>
	void onAdFinishedEvent(AdFinishedEventArgs arg){

		if(arg.IsCompletedView){
			OnWatchVideoFinish(true);
		}
		Debug.Log("onAdFinishedEvent. watched: " + arg.TimeWatched + ", length: "+  
			arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView);
	}

	

}
