// Stand-in for the HeyZap incentivized video ad plugin: shows nothing and logs each call.
using UnityEngine;

public class HZIncentivizedAd
{
	public static void show ()
	{
		Debug.Log ("HZIncentivizedAd.show");
	}
}
