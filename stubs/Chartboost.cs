// Stand-in for the Chartboost ad plugin: an interstitial is cached at once and shown (logged)
// once; no ad network is reached.
using System.Collections.Generic;
using UnityEngine;

public static class Chartboost
{
	static HashSet<string> cached = new HashSet<string>();

	public static void init(string appId, string appSignature, string iOSAppId, string iOSAppSignature, bool shouldRequestInterstitialsInFirstSession)
	{
		PlayerLoop.Log("Chartboost.init " + appId);
	}

	public static void cacheInterstitial(string location)
	{
		PlayerLoop.Log("Chartboost.cacheInterstitial " + location);
		cached.Add(location);
	}

	public static bool hasCachedInterstitial(string location) { return cached.Contains(location); }

	public static void showInterstitial(string location)
	{
		PlayerLoop.Log("Chartboost.showInterstitial " + location);
		cached.Remove(location);
	}
}
