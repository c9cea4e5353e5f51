// Stands for the AdMob ad service plugin: logs each call instead of showing ads; a loaded interstitial stays loaded across scenes, as the service keeps it.
using System;
using UnityEngine;

public class AdmobController : MonoBehaviour
{
	private static bool interstitialLoaded;

	public void showAd()
	{
		Debug.Log("Admob: showAd");
	}

	public void hideAd()
	{
		Debug.Log("Admob: hideAd");
	}

	public void pauseAd()
	{
		Debug.Log("Admob: pauseAd");
	}

	public void resumeAd()
	{
		Debug.Log("Admob: resumeAd");
	}

	public bool isAdMini()
	{
		Debug.Log("Admob: isAdMini");
		return false;
	}

	public void loadInterstitial()
	{
		Debug.Log("Admob: loadInterstitial");
		interstitialLoaded = true;
	}

	public bool isInterstitielLoaded()
	{
		Debug.Log("Admob: isInterstitielLoaded " + interstitialLoaded);
		return interstitialLoaded;
	}

	public void showInterstitial()
	{
		Debug.Log("Admob: showInterstitial");
		interstitialLoaded = false;
	}
}
