// Stand-ins for the ad SDKs (Unity Ads, AdColony, Vungle): no ad is fetched or shown; a video
// "plays" for one frame and then reports that it was watched to the end.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId, bool testMode) {
			isInitialized = true;
		}

		public static bool IsReady () {
			return isInitialized && GameObject.Find("UnityAdsVideo") == null;
		}

		public static void Show (string placementId, ShowOptions options) {
			Debug.Log("Unity Ads: video");
			new GameObject("UnityAdsVideo").AddComponent<AdVideo>().onEnd = () => options.resultCallback(ShowResult.Finished);
		}
	}
}

/// <summary>
/// A video on screen: it ends in the frame after it was shown.
/// </summary>
public class AdVideo : MonoBehaviour {
	public Action onEnd;

	void Update () {
		onEnd();
		Destroy(gameObject);
	}
}

public static class AdColony {
	public delegate void VideoFinishedDelegate (bool ad_shown);
	public static VideoFinishedDelegate OnVideoFinished;
	static string[] sZones = new string[0];

	public static void Configure (string options, string appId, params string[] zoneIds) {
		sZones = zoneIds;
	}

	public static bool IsVideoAvailable (string zoneId) {
		return Array.IndexOf(sZones, zoneId) >= 0 && GameObject.Find("AdColonyVideo") == null;
	}

	public static void ShowVideoAd (string zoneId) {
		Debug.Log("AdColony: video");
		new GameObject("AdColonyVideo").AddComponent<AdVideo>().onEnd = () => OnVideoFinished(true);
	}
}

public class AdFinishedEventArgs {
	public bool IsCompletedView;
	public double TimeWatched;
	public double TotalDuration;
}
