// Stand-in for the AdMob ad plug-in (outside code, not here). It reaches no network and shows no real
// ad: a requested banner or interstitial loads at once, raising its Loaded event, and showing one
// prints what is shown.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { SmartBanner }

	public static event Action AdLoaded, AdOpened, AdClosed, AdFailedToLoad, AdLeftApplication;
	public static event Action InterstitialLoaded, InterstitialOpened, InterstitialClosed, InterstitialFailedToLoad, InterstitialLeftApplication;

	string banner, interstitial;

	public void CreateBanner(string adUnitId, AdSize adSize, bool isTopPosition, string interstitialId, bool isTestDevice)
	{
		(banner, interstitial) = ($"banner {adUnitId} ({adSize}, {(isTopPosition ? "top" : "bottom")})", "interstitial " + interstitialId);
		Debug.Log("AdMobPlugin: " + banner + " requested");
		Raise("AdLoaded", AdLoaded);
	}

	public void RequestInterstitial()
	{
		Debug.Log("AdMobPlugin: " + interstitial + " requested");
		Raise("InterstitialLoaded", InterstitialLoaded);
	}

	public void ShowBanner() => Debug.Log("AdMobPlugin: " + banner + " shown");
	public void ShowInterstitial() => Debug.Log("AdMobPlugin: " + interstitial + " shown");

	static void Raise(string name, Action handlers)
	{
		Debug.Log("AdMobPlugin: " + name);
		handlers?.Invoke();
	}
}
