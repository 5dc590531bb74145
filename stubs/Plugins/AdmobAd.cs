// Stand-in for the AdMob ad plugin: shows nothing and logs each call.
using UnityEngine;

public class AdmobAd
{
	public enum BannerAdType { Universal_SmartBanner }
	public enum AdLayout { Bottom_Centered }

	static AdmobAd instance= new AdmobAd ();

	public static AdmobAd Instance ()
	{
		return instance;
	}

	public void LoadBannerAd (BannerAdType type, AdLayout layout)
	{
		Debug.Log ("AdmobAd.LoadBannerAd " + type + " " + layout);
	}
}
