// Stand-in for the ad service, not a rebuild of it: a request shows no ad and says so on the console.
using UnityEngine;

public class AdmobInterstitial : MonoBehaviour
{
	public static AdmobInterstitial admobInterstitial;

	void Awake()
	{
		admobInterstitial = this;
	}

	public void RequestInterstitialAd()
	{
		Debug.Log("Ad stand-in: an interstitial was requested; no ad is shown.");
	}
}
