/*
 * Wraps the AdColony plugin as an AdsProvider: it registers a finish handler, configures one zone,
 * and shows a video from that zone when one is available.
 */
using UnityEngine;
using UnityEngine.UI;
using GFramework;

public class ColonyAds : AdsProvider {

    public Text debugtext;

    const string appID = "YOUR_ADCOLONY_APP_ID";
    const string zoneID = "YOUR_ADCOLONY_ZONE_ID";

    public override void InitializeAds()
    {
        AdColony.OnVideoFinished =
    new AdColony.VideoFinishedDelegate(OnVideoFinished);

        AdColony.Configure(
            "version:1.0,store:google",
            appID, //App ID
            zoneID //Zone ID(s)
        );
    }
    /// <summary>
    /// Reports a finished watch whatever ad_shown holds, so the stored callback always receives
    /// true.
    /// </summary>
    private void OnVideoFinished(bool ad_shown)

    {

        OnWatchVideoFinish(true);

    }

    public override bool IsVideoAvailable()
    {
        if (AdColony.IsVideoAvailable(zoneID))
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

    }

    /// <summary>
    /// The callback is stored only when a video is actually shown, so an unavailable zone leaves
    /// any earlier callback in place.
    /// </summary>
    public override void PlayeVideo(CallbackOnVideoFinish afterWatch)
    {
        if (AdColony.IsVideoAvailable(zoneID))
        {
            callbackvideo = afterWatch;
            AdColony.ShowVideoAd(zoneID);
        }
        else
        {
            Debug.Log("Video Not Available");
        }

    }
}
