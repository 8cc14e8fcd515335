// Stand-in for the AdColony video ad plugin: no video can be fetched here, so none is ever
// available; each call is logged.
using UnityEngine;

public static class AdColony
{
	public delegate void VideoStartedDelegate();
	public delegate void VideoFinishedDelegate(bool adShown);

	public static VideoStartedDelegate OnVideoStarted;
	public static VideoFinishedDelegate OnVideoFinished;

	public static void Configure(string appVersion, string appId, string[] zoneIds)
	{
		PlayerLoop.Log("AdColony.Configure " + appId + " " + string.Join(",", zoneIds));
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		PlayerLoop.Log("AdColony.IsVideoAvailable " + zoneId + ": no");
		return false;
	}

	public static void ShowVideoAd(string zoneId) { PlayerLoop.Log("AdColony.ShowVideoAd " + zoneId); }
}
