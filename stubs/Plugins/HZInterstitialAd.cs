// Stand-in for the HeyZap interstitial ad plugin: shows nothing and logs each call.
using UnityEngine;

public class HZInterstitialAd
{
	public static void show (string tag)
	{
		Debug.Log ("HZInterstitialAd.show " + tag);
	}
}
