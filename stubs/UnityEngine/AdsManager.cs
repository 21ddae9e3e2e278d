// Stand-in for the ad service wrapper: no rewarded ad can be loaded here, and an interstitial
// is only logged.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
#pragma warning disable CS0067 // raised by the ad service, which never answers here
    public event Action<string, double> onRewardAds;
    public event Action<string, double> onAdsSkipped;
#pragma warning restore CS0067

    public void InitAds()
    {
        Debug.Log("Ads: initialised (stand-in)");
    }

    public bool ShowRewardAds()
    {
        return false;
    }

    public void ShowIntersialAds()
    {
        Debug.Log("Ads: an interstitial would show here");
    }
}
