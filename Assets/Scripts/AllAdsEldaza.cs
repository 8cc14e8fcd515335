/*
 * Shows one ad per scene start, choosing the network from the AdNetwork pref. Outside MenuReal,
 * the value 1 requests a Chartboost interstitial that OnGUI shows once it is cached. The value 2
 * shows an AdColony video from the first zone that has one, or else polls every second through
 * Waiting4AdsFlurry before falling back to Chartboost. Every Start then advances and saves the
 * rotation.
 */
using UnityEngine;
using System.Collections;

public class AllAdsEldaza : MonoBehaviour 
{
    /// <summary>
    /// Set when an interstitial has been requested. OnGUI clears it after showing, so each request
    /// is shown only once.
    /// </summary>
    bool adPending;
    int AdnetworkV;
    /// <summary>
    /// Counts the empty one-second waits in Waiting4AdsFlurry. It is reset to 0 before polling
    /// begins.
    /// </summary>
    int AdColonyCounter;
	void Start () 
	{
        adPending = false;
        Chartboost.init("CHARTBOOST_APP_ID", "CHARTBOOST_APP_SIGNATURE", "CHARTBOOST_APP_ID", "CHARTBOOST_APP_SIGNATURE", true);
        AdnetworkV = PlayerPrefs.GetInt("AdNetwork");

        // The MenuReal scene requests no ad, but the rotation below still advances there.
        if(Application.loadedLevelName != "MenuReal")
        {
            if (AdnetworkV == 1)
            {
                Chartboost.cacheInterstitial("default");
                adPending = true;
            }

            if (AdnetworkV == 2)
            {
                AdColony.OnVideoStarted = OnVideoStarted;
                AdColony.OnVideoFinished = OnVideoFinished;

                //Load Ad Colony Stuff
                AdColony.Configure("1.0", "ADCOLONY_APP_ID", new string[] { "ADCOLONY_ZONE_ID_1", "ADCOLONY_ZONE_ID_2" });

                if (AdColony.IsVideoAvailable("ADCOLONY_ZONE_ID_1"))
                {
                    AdColony.ShowVideoAd("ADCOLONY_ZONE_ID_1");
                }
                else if (AdColony.IsVideoAvailable("ADCOLONY_ZONE_ID_2"))
                {
                    AdColony.ShowVideoAd("ADCOLONY_ZONE_ID_2");
                }
                else
                {
                    AdColonyCounter = 0;
                    StartCoroutine("Waiting4AdsFlurry");
                }
            }
        }

        // Rotates 1 to 2, 2 to 3 and 3 to 1. Values above 2 wrap, and 0 or a missing key becomes
        // 1. A stored 3, as FirstScene2BLoaded writes, requests no ad in this pass.
        if (AdnetworkV > 2)
        {
            AdnetworkV = 0;
        }
        AdnetworkV++;

        PlayerPrefs.SetInt("AdNetwork", AdnetworkV);
        PlayerPrefs.Save();
	}

    void OnGUI()
    {
        if (adPending)
        {
            if (Chartboost.hasCachedInterstitial("default"))
            {
                Chartboost.showInterstitial("default");
                adPending = false;
            }
        }
        
    }

    void ChartboostBest()
    {
        Chartboost.cacheInterstitial("default");
        adPending = true;
    }

    /// <summary>
    /// After the eleventh empty wait (counter 11, about 11 seconds) it falls back to
    /// ChartboostBest. Each retry starts a fresh run by name instead of looping.
    /// </summary>
    IEnumerator Waiting4AdsFlurry()
    {
        if (AdColony.IsVideoAvailable("ADCOLONY_ZONE_ID_1"))
        {
            AdColony.ShowVideoAd("ADCOLONY_ZONE_ID_1");
            yield return null;
            StopCoroutine("Waiting4AdsFlurry");
        }
        else if (AdColony.IsVideoAvailable("ADCOLONY_ZONE_ID_2"))
        {
            AdColony.ShowVideoAd("ADCOLONY_ZONE_ID_2");
            yield return null;
            StopCoroutine("Waiting4AdsFlurry");
        }
        else
        {
            yield return new WaitForSeconds(1f);
            AdColonyCounter++;
            if (AdColonyCounter > 10)
            {
                StopCoroutine("Waiting4AdsFlurry");
                ChartboostBest();
            }
            else
            {
                StartCoroutine("Waiting4AdsFlurry");
            }
        }
    }



    void OnVideoStarted() { }

    void OnVideoFinished(bool ad_shown) { }



    }
