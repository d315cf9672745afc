/*
 * Adapts the Unity Ads SDK to AdsProvider, re-initializing it on demand and turning the show
 * result into a finished or not-finished callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GFramework;

public class UnityAds : AdsProvider{

    private string store_id = "YOUR_UNITY_ADS_GAME_ID";

    public override void InitializeAds()
    {
		Advertisement.Initialize(store_id,false);
    }

    /// <summary>
    /// Calls CheckInit first, so an availability query also retries initialization.
    /// </summary>
    public override bool IsVideoAvailable()
    {
        CheckInit();
        if (Advertisement.IsReady())
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public override void CheckInit()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(store_id, false);
        }
    }
    public override void PlayeVideo(CallbackOnVideoFinish afterwatch)
    {
        if (Advertisement.IsReady())
        {

            ShowOptions options = new ShowOptions();
            // Only ShowResult.Finished counts as watched; skipped and failed results report false.
            options.resultCallback = result =>
            {
                
			switch (result)
			{
				case ShowResult.Finished:
						OnWatchVideoFinish(true);
					break;
				default:
						OnWatchVideoFinish(false);
					break;
			}
            };
            // Stored before Show, so the callback is in place when the result arrives.
            callbackvideo = afterwatch;
            Advertisement.Show(null, options);
        }
        else
        {
            Debug.Log("Not have Video");
        }

    }
}
