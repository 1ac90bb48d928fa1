/*
 * Keeps one ad object alive across scene loads and requests ads when it starts, every 180 seconds
 * after that, and after each scene load other than scene 0. Nothing is shown directly. OnEnable
 * hooks the plugin's loaded events so that HandleAdLoaded and HandleInterstitialLoaded display
 * each ad once it arrives, and OnDisable removes those two handlers. The plugin's other events are
 * only logged.
 */
using UnityEngine;

public class Ads : MonoBehaviour {

	void Start ()
	{
		// Surviving scene loads lets OnLevelWasLoaded fire for later scenes and keeps the
		// repeating timer running.
		DontDestroyOnLoad(gameObject);
		admob = GetComponent<AdMobPlugin>();
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SmartBanner, true, INTERSTITIAL_ID, false);
		admob.RequestInterstitial();
		// InvokeRepeating finds the method by name, so renaming showInterstitial stops the timer
		// without any error.
		InvokeRepeating("showInterstitial", 180, 180);
	}
	
	void OnEnable() {
		AdMobPlugin.AdClosed += () => {Debug.Log("AdClosed");};
		AdMobPlugin.AdFailedToLoad += () => { Debug.Log("AdFailedToLoad"); };
		AdMobPlugin.AdLeftApplication += () => { Debug.Log("AdLeftApplication"); };
		AdMobPlugin.AdOpened += () => { Debug.Log("AdOpened"); };
		AdMobPlugin.InterstitialClosed += () => { Debug.Log("InterstitialClosed"); };
		AdMobPlugin.InterstitialFailedToLoad += () => { Debug.Log("InterstitialFailedToLoad"); };
		AdMobPlugin.InterstitialLeftApplication += () => { Debug.Log("InterstitialLeftApplication"); };
		AdMobPlugin.InterstitialOpened += () => { Debug.Log("InterstitialOpened"); };

		AdMobPlugin.AdLoaded += HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;

	}

	void showInterstitial ()
	{
		// The banner is rebuilt along with the interstitial request, and the interstitial appears
		// only when InterstitialLoaded fires.
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SmartBanner, true, INTERSTITIAL_ID, false);
        admob.RequestInterstitial();
	}

	void OnLevelWasLoaded(int level) 
	{
		if (level != 0)
			showInterstitial();
	}
	void OnDisable() 
	{
		AdMobPlugin.AdLoaded -= HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}

	
	void HandleAdLoaded () 
	{
	   admob.ShowBanner();

	
	}
	
	void HandleInterstitialLoaded () 
	{
	    admob.ShowInterstitial();
	}

	private const string AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
	private const string INTERSTITIAL_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID" ;
	private AdMobPlugin admob;

}
