/*
 * Keeps the saved game in PlayerPrefs, with one getter or setter per key. A key never saved reads
 * as 0, which the rest of the game treats as no or off. The static fields showads, mode and map
 * live in memory only, so they go back to their initial values on each launch of the program.
 */
using UnityEngine;

// The saved game, kept in PlayerPrefs, and the choices of this visit to the menu.
public static class Level
{
	// 1 shows interstitial ads
	public static int showads= 1;
	/// <summary>
	/// Not saved; these hold only the choices made since this launch.
	/// </summary>
	public static int mode;
	public static int map;

	public static int GetFirstTime () { return PlayerPrefs.GetInt ("FirstTime"); }
	public static void SetFirstTime (int v) { PlayerPrefs.SetInt ("FirstTime", v); }
	public static int GetCoins () { return PlayerPrefs.GetInt ("Coins"); }
	public static void SetCoins (int v) { PlayerPrefs.SetInt ("Coins", v); }
	public static int GetLevel () { return PlayerPrefs.GetInt ("Level"); }
	public static void SetLevel (int v) { PlayerPrefs.SetInt ("Level", v); }
	public static int GetCar () { return PlayerPrefs.GetInt ("Car"); }
	public static void SetCar (int v) { PlayerPrefs.SetInt ("Car", v); }
	public static void SetMirror (int v) { PlayerPrefs.SetInt ("Mirror", v); }
	/// <summary>
	/// The car index is appended to the key, so car 3 reads "CarColor3"; each car keeps its own
	/// saved color.
	/// </summary>
	public static int GetCarColor (int car) { return PlayerPrefs.GetInt ("CarColor" + car); }
	public static void SetCarColor (int car, int v) { PlayerPrefs.SetInt ("CarColor" + car, v); }
	/// <summary>
	/// Nonzero marks that car as bought; the start counts these for the car achievements.
	/// </summary>
	public static int GetPurchasedCar (int car) { return PlayerPrefs.GetInt ("PurchasedCar" + car); }
	// in seconds
	public static int GetTotalTime () { return PlayerPrefs.GetInt ("TotalTime"); }
	// in km
	public static float GetTotalDistance () { return PlayerPrefs.GetFloat ("TotalDistance"); }
	// 0 km, 1 miles
	public static int GetSpeed () { return PlayerPrefs.GetInt ("Speed"); }
	/// <summary>
	/// Nonzero hides the banner and the interstitial on start.
	/// </summary>
	public static int GetRemoveAds () { return PlayerPrefs.GetInt ("RemoveAds"); }
	public static int GetGoogleLogin () { return PlayerPrefs.GetInt ("GoogleLogin"); }
	public static int GetFbLogin () { return PlayerPrefs.GetInt ("FbLogin"); }
	public static int GetFbLiked () { return PlayerPrefs.GetInt ("FbLiked"); }
	public static int GetFbShared () { return PlayerPrefs.GetInt ("FbShared"); }
	public static void SetFbShared (int v) { PlayerPrefs.SetInt ("FbShared", v); }
	public static int GetChristmas () { return PlayerPrefs.GetInt ("Christmas"); }
	public static int GetPlayTimes () { return PlayerPrefs.GetInt ("PlayTimes"); }
	public static void SetPlayTimes (int v) { PlayerPrefs.SetInt ("PlayTimes", v); }
	public static int GetWatchHZ () { return PlayerPrefs.GetInt ("WatchHZ"); }
	public static void SetWatchHZ (int v) { PlayerPrefs.SetInt ("WatchHZ", v); }
	public static int GetUserHasACar () { return PlayerPrefs.GetInt ("UserHasACar"); }
}
