// Stand-in for the AdMob plug-in, with no ad network: a requested ad loads at once, and a shown one is logged.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {

	public enum AdSize { SMART_BANNER }

	public static event Action AdClosed, AdFailedToLoad, AdLeftApplication, AdLoaded, AdOpened;
	public static event Action InterstitialClosed, InterstitialFailedToLoad, InterstitialLeftApplication, InterstitialLoaded, InterstitialOpened;

	string bannerId, interstitialId;

	public void CreateBanner(string adUnitId, AdSize size, bool top, string interstitialUnitId, bool test){
		bannerId = adUnitId;
		interstitialId = interstitialUnitId;
	}

	public void RequestAd(){
		if (AdLoaded != null)
			AdLoaded();
	}

	public void ShowBanner(){
		Debug.Log("AdMob banner shown: " + bannerId);
	}

	public void RequestInterstitial(){
		if (InterstitialLoaded != null)
			InterstitialLoaded();
	}

	public void ShowInterstitial(){
		Debug.Log("AdMob interstitial shown: " + interstitialId);
	}
}
