/*
 * Loads an AdMob smart banner at start and shows it once it arrives, and gives other code static
 * calls for full-screen ads. A Unity ad is shown when one is ready, otherwise an AdMob
 * interstitial. The static admob field is set in Start, so the static calls need Start to have run
 * first.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;


[RequireComponent(typeof(AdMobPlugin))]
public class AdManager : MonoBehaviour {
	
	private const string AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
	private const string INTERSTITIAL_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	
	static Vector2 BUTTON_SIZE = new Vector2(100, 50);
	Rect buttonPositionShowAds, buttonPositionHideAds, buttonPositionShowInterstitial;
	
	public static AdMobPlugin admob;
	
	void Start() {
		// This is static so that showUnityAd and showAdMobAd can reach it without an instance.
		admob = GetComponent<AdMobPlugin>();
		
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, false, INTERSTITIAL_ID, false);
		admob.RequestAd();
		
		// Centers the first button: on a 1920x1080 screen it sits at (910, 515), and each
		// following button is 75 pixels lower.
		buttonPositionShowAds = new Rect((Screen.width - BUTTON_SIZE.x) / 2f, (Screen.height - BUTTON_SIZE.y) / 2f, BUTTON_SIZE.x, BUTTON_SIZE.y);
		buttonPositionHideAds = new Rect(buttonPositionShowAds.x, buttonPositionShowAds.y + (BUTTON_SIZE.y*3/2), buttonPositionShowAds.width, buttonPositionShowAds.height);
		buttonPositionShowInterstitial = new Rect(buttonPositionHideAds.x, buttonPositionHideAds.y + (BUTTON_SIZE.y*3/2), buttonPositionHideAds.width, buttonPositionHideAds.height);
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
	}
	
	void OnEnable() {
		AdMobPlugin.AdClosed += () => { };
		AdMobPlugin.AdFailedToLoad += () => { };
		AdMobPlugin.AdLeftApplication += () => { Debug.Log("AdLeftApplication"); };
		AdMobPlugin.AdLoaded += HandleAdLoaded;
		AdMobPlugin.AdOpened += () => { Debug.Log("AdOpened"); };
		
		AdMobPlugin.InterstitialClosed += () => { };
		AdMobPlugin.InterstitialFailedToLoad += () => { };
		AdMobPlugin.InterstitialLeftApplication += () => { Debug.Log("InterstitialLeftApplication");};
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
		AdMobPlugin.InterstitialOpened += () => { Debug.Log("InterstitialOpened");};
	}
	
	void OnDisable() {
		AdMobPlugin.AdLoaded -= HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}

	public static void showUnityAd(){
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}else{
			admob.ShowInterstitial();
		}
	}

	/// <summary>
	/// This only requests the ad; HandleInterstitialLoaded shows it when the loaded event fires.
	/// </summary>
	public static void showAdMobAd(){
		admob.RequestInterstitial();
	}
	
	void HandleAdLoaded() {
		admob.ShowBanner();
	}

	void HandleInterstitialLoaded() {
		admob.ShowInterstitial();
	}
}
