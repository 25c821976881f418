// Stand-in for the ad services (an AdMob interstitial plug-in and Unity Ads): each call writes one
// line through Debug.Log. No ad is ever ready here.
using UnityEngine;

public class AdmobVNTIS_Interstitial
{
	public static void _showInterstitialImmediately()
	{
		Debug.Log("ad: interstitial shown");
	}
}

public class UnityAds
{
	public static bool AdIsReady = false;

	public class RewardedVideo
	{
		public static void ShowAd()
		{
			Debug.Log("ad: rewarded video requested");
		}
	}
}
