/*
 * Drives the real menu through Program.Build, Engine.Frame and text commands given to Program.Run,
 * and checks its panels, labels, saved values and logged calls. Each test writes the saved game to
 * PlayerPrefs.txt in the working folder, sends console output to its own log, builds the menu and
 * runs one frame before any command. Calls to ad, sign-in and achievement services show up only as
 * lines in that log, so the tests search it for them. One test runs the built program as a
 * separate process under faketime to set the date.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// The scene, PlayerPrefs.txt and the engine are shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization= true)]

public class MenuTests
{
	/// <summary>
	/// Program.Open names the open panels joined by spaces; with the main menu open, it gives this
	/// string.
	/// </summary>
	const string main_panels= "Panel_Main Panel_Left Panel_Right";
	/// <summary>
	/// xUnit makes a new instance for each test, so each log holds the output of one test only.
	/// </summary>
	StringWriter log= new StringWriter ();

	// Starts the menu as the start does, on a saved game (a first run where saved is null), and
	// runs the commands. The Christmas panel is taken as seen, so that any date gives a counted start.
	MainMenu Start (string saved, params string[] commands)
	{
		// With no file, PlayerPrefs starts empty and the start takes the first-run path; otherwise
		// Level=1 comes first, and tests that pass their own Level later expect theirs to be read.
		if (saved == null)
			File.Delete ("PlayerPrefs.txt");
		else
			File.WriteAllText ("PlayerPrefs.txt", "FirstTime=1\nChristmas=1\nLevel=1\n" + saved);
		// Set before Build so that calls logged during the start land in this log.
		Console.SetOut (log);
		MainMenu menu= Program.Build ();
		// The start runs in this first frame; tests that pass no command check its results
		// directly.
		Engine.Frame ();
		foreach (string c in commands)
			Program.Run (menu, c);
		return menu;
	}

	static string Active (params GameObject[] objects)
	{
		// Keeps the order given; with none active the result is "", as for level 4 in
		// MapsUnlockByLevel.
		return string.Join (" ", objects.Where (g => g.activeSelf).Select (g => g.name));
	}

	[Fact]
	public void FirstRunSavesDefaultsLoadsGarageAndFadesIn ()
	{
		MainMenu menu= Start (null);
		// A first run saves these defaults, including a color for car 0 and another for car 28.
		Assert.Equal (new[] { 1, 25000, 1, 0, 1, 5, 45 }, new[] { "FirstTime", "Coins", "Level", "Car", "Mirror", "CarColor0", "CarColor28" }.Select (PlayerPrefs.GetInt));
		Assert.Equal (1f, menu.transition.alpha);
		// The screen starts black with alpha 1 and is clear after 1.5 seconds.
		Program.Run (menu, "wait 1.5");
		Assert.Same (GameObject.Find ("Garage_Camera_Target").transform, menu.garage_cam_script.target);
		Assert.Equal (0f, menu.transition.alpha, 3);
	}

	[Theory]
	[InlineData ("Coins=25000\nTotalTime=125\nTotalDistance=10\nSpeed=1", "25,000 02:05 6.21 Mi 2", true)]
	[InlineData ("Coins=0\nTotalDistance=10\nRemoveAds=1", "0000 00:00 10.00 KM 2", false)]
	public void StartShowsSavedGameAndAds (string saved, string labels, bool ads)
	{
		MainMenu menu= Start (saved + "\nLevel=2");
		// 25000 coins show as "25,000"; 125 s show as "02:05"; 10 km with Speed=1 show as 6.21 Mi;
		// zero coins show as "0000".
		Assert.Equal (labels, string.Join (" ", new[] { menu.val_coins, menu.val_time, menu.val_dist, menu.dist_metrics, menu.val_level }.Select (l => l.text)));
		// RemoveAds=1 stops both the banner and the interstitial, while the Google sign-in runs
		// either way.
		Assert.Equal (ads, log.ToString ().Contains ("AdmobAd.LoadBannerAd"));
		Assert.Equal (ads, log.ToString ().Contains ("HZInterstitialAd.show"));
		Assert.Contains ("GoogleGPGS.Login", log.ToString ());
	}

	[Theory]
	[InlineData ("", "50/500 KM")]
	[InlineData ("Speed=1", "31/310 Mi")]
	public void LevelProgressShowsAboveAndInGarage (string saved, string progress)
	{
		// At level 3 with 400 km, the bar reads 50 of 500 km, or 0.1; with Speed=1 both numbers
		// are shown in miles: 31 of 310.
		MainMenu menu= Start ("Level=3\nTotalDistance=400\n" + saved);
		Assert.Equal (progress, menu.dist_for_nextLvl.text);
		Assert.Equal (progress, menu.dist_for_nextLvl_top.text);
		Assert.Equal (0.1f, menu.dist_to_level_slider.value, 3);
		Assert.Equal (0.1f, menu.dist_to_level_slider_top.value, 3);
	}

	[Theory]
	[InlineData (1, 400, 2)]
	[InlineData (2, 400, 3)]
	[InlineData (3, 851, 4)]
	[InlineData (4, 1851, 5)]
	[InlineData (3, 850, 3)]
	public void LevelUpOneLevelAStartWithAchievement (int level, int km, int reached)
	{
		// Each start gains one level at most: level 1 at 400 km reaches only 2. Level 3 needs more
		// than 850 km, and at level 5 the level-up bar is hidden.
		MainMenu menu= Start ("Level=" + level + "\nTotalDistance=" + km);
		Assert.Equal (reached, Level.GetLevel ());
		Assert.Equal (reached > level, log.ToString ().Contains ("UnlockAchievement ACHIEVEMENT_ID_LEVEL_" + reached));
		Assert.Equal (reached < 5, menu.level_up_container.activeSelf);
	}

	[Theory]
	[InlineData (1, "locked_map2 locked_map3 locked_map4 locked_map5 locked_map6")]
	[InlineData (2, "locked_map3 locked_map4 locked_map5")]
	[InlineData (3, "locked_map5")]
	[InlineData (4, "")]
	public void MapsUnlockByLevel (int level, string locked)
	{
		MainMenu menu= Start ("Level=" + level);
		// Each level unlocks more maps; level 4 unlocks all five.
		Assert.Equal (locked, Active (menu.locked_map2, menu.locked_map3, menu.locked_map4, menu.locked_map5, menu.locked_map6));
	}

	[Fact]
	public void AchievementsForDistanceDrivenAndCarsBought ()
	{
		// 5 km earns the 2 km achievement but not the 10 km one; four bought cars earn the 3-car
		// achievement but not the 10-car one.
		Start ("TotalDistance=5\nPurchasedCar0=1\nPurchasedCar1=1\nPurchasedCar2=1\nPurchasedCar3=1");
		Assert.Contains ("ACHIEVEMENT_ID_DRIVE_2", log.ToString ());
		Assert.DoesNotContain ("ACHIEVEMENT_ID_DRIVE_10", log.ToString ());
		Assert.Contains ("ACHIEVEMENT_ID_CARS_3", log.ToString ());
		Assert.DoesNotContain ("ACHIEVEMENT_ID_CARS_10", log.ToString ());
	}

	[Theory]
	[InlineData ("", "fb_like_btn stats_fb_loggedin_panel fbshare g_share")]
	[InlineData ("FbLiked=1", "stats_fb_loggedin_panel fbshare g_share")]
	public void SavedSignInsShowShareButtons (string saved, string active)
	{
		MainMenu menu= Start ("GoogleLogin=1\nFbLogin=1\n" + saved);
		// Saved sign-ins hide both login buttons and the signed-out panel; the like button stays
		// until FbLiked is saved.
		Assert.Equal (active, Active (menu.fb_login_btn, menu.google_login_btn, menu.fb_like_btn, menu.stats_fb_notlogged_panel, menu.stats_fb_loggedin_panel, menu.fbshare, menu.g_share));
		Assert.Contains ("FacebookSNS.Login", log.ToString ());
	}

	// Runs the start itself under faketime, as DateTime.Now gives the date.
	[Theory]
	[InlineData ("12-20", 0, "Panel_Christmas", false)]
	[InlineData ("12-20", 1, main_panels, true)]
	[InlineData ("12-27", 0, main_panels, true)]
	public void ChristmasPanelUntilSeenAndThatStartNotCounted (string day, int seen, string open, bool counted)
	{
		// A fresh temp folder gives the child process its own PlayerPrefs.txt, apart from the one
		// the other tests share.
		string dir= Directory.CreateTempSubdirectory ().FullName;
		File.WriteAllText (Path.Combine (dir, "PlayerPrefs.txt"), "FirstTime=1\nLevel=1\nChristmas=" + seen);
		ProcessStartInfo start= new ProcessStartInfo ("faketime", new[] { DateTime.Now.Year + "-" + day + " 12:00:00", "dotnet", Path.GetFullPath ("Example.dll") });
		start.WorkingDirectory= dir;
		start.RedirectStandardInput= true;
		start.RedirectStandardOutput= true;
		Process p= Process.Start (start);
		// With standard input closed, the program gets no commands, so its output holds only what
		// the start printed, including the open line.
		p.StandardInput.Close ();
		Assert.Contains ("open: " + open + "\n", p.StandardOutput.ReadToEnd ());
		// The start that shows the Christmas panel is not counted in PlayTimes; on 12-27 the panel
		// is not shown even when unseen.
		Assert.Equal (counted, File.ReadAllText (Path.Combine (dir, "PlayerPrefs.txt")).Contains ("PlayTimes=1"));
	}

	[Theory]
	[InlineData ("PlayTimes=4\nFbLogin=1", "Panel_Rate", 0)]
	[InlineData ("PlayTimes=5\nFbLogin=1", "Panel_FbShare", 1)]
	[InlineData ("PlayTimes=5", main_panels, 0)]
	public void StartsAreCountedForRateAndSharePanels (string saved, string open, int shared)
	{
		// The rate panel opens when the saved count is 4; at 5 with Facebook signed in the share
		// panel opens instead, and FbShared is saved as 1.
		MainMenu menu= Start (saved);
		Assert.Equal (open, Program.Open (menu));
		Assert.Equal (shared, Level.GetFbShared ());
	}

	[Theory]
	[InlineData (8, "Panel_MapChooser")]
	[InlineData (0, main_panels)]
	[InlineData (4, "")]
	public void SetPanelOpensOnlyThatPanel (int panel, string open)
	{
		// Panel 2 is opened first, so each case also checks that it closes; panel 4 opens none of
		// the listed panels.
		MainMenu menu= Start ("", "SetPanel 2", "SetPanel " + panel);
		Assert.Equal (open, Program.Open (menu));
	}

	[Theory]
	[InlineData (7, "Panel_ChooseCar", 5)]
	[InlineData (9, "Panel_MapChooser", 9)]
	[InlineData (3, main_panels, 9)]
	public void BackGoesToThePanelBefore (int panel, string open, int color)
	{
		MainMenu menu= Start ("CarColor0=5", "SetPanel " + panel);
		menu.carCustomizer.color= 9;
		Program.Run (menu, "Back");
		Assert.Equal (open, Program.Open (menu));
		// Back from panel 7 restores the saved color 5, while back from 9 keeps the color 9 set in
		// the test.
		Assert.Equal (color, menu.carCustomizer.color);
	}

	[Theory]
	[InlineData (6, 0, main_panels)]
	[InlineData (10, 1, "Panel_MapChooser")]
	public void BackFromGarageFadesToMenu (int panel, int has_car, string open)
	{
		// The fade back takes about half a second to half black; the panel reached then depends on
		// whether UserHasACar is saved.
		MainMenu menu= Start ("UserHasACar=" + has_car, "wait 2", "fade_to_garage", "wait 1", "SetPanel " + panel, "Back", "wait 0.25");
		Assert.InRange (menu.transition.alpha, 0.4f, 0.6f);
		Program.Run (menu, "wait 1");
		Assert.Equal (open, Program.Open (menu));
		Assert.Null (GameObject.Find ("car0"));
		Assert.False (menu.vChooser.coins_popup.activeSelf);
	}

	[Fact]
	public void GarageFadesToPanel6WithTheCurrentCar ()
	{
		MainMenu menu= Start ("Car=3\nCarColor3=37", "wait 2");
		// The shown car takes its height from Garage_Car_Pos and its color from CarColor3.
		GameObject.Find ("Garage_Car_Pos").transform.position= new Vector3 (1f, 2f, 3f);
		Program.Run (menu, "fade_to_garage");
		Program.Run (menu, "wait 0.25");
		Assert.InRange (menu.transition.alpha, 0.4f, 0.6f);
		Program.Run (menu, "wait 0.3");
		Assert.Equal ("Panel_ChooseCar", Program.Open (menu));
		Assert.Equal (2f, GameObject.Find ("car3").transform.position.y);
		Assert.Equal (37, menu.carCustomizer.color);
		Program.Run (menu, "wait 0.5");
		Assert.Equal (0f, menu.transition.alpha);
	}

	[Fact]
	public void EscapeGoesBackThenQuitsOnSecondPressWithinTwoSeconds ()
	{
		// The first Escape leaves panel 2. A second press in the menu starts a 2 s window, and the
		// third, 2.5 s later, only restarts it. The fourth, 1.5 s after that, quits, and every
		// press plays the button sound.
		MainMenu menu= Start ("", "SetPanel 2", "key Escape");
		Assert.Equal (main_panels, Program.Open (menu));
		Program.Run (menu, "key Escape");
		Program.Run (menu, "wait 2.5");
		Program.Run (menu, "key Escape");
		Assert.False (Engine.quit);
		Program.Run (menu, "wait 1.5");
		Program.Run (menu, "key Escape");
		Assert.True (Engine.quit);
		Assert.Equal (4, log.ToString ().Split ("AudioSource.Play btn_sound").Length - 1);
	}

	[Theory]
	[InlineData (0, "Panel_Watch", false)]
	[InlineData (1, main_panels, true)]
	public void QuitGameOffersVideoUntilWatched (int watched, string open, bool quit)
	{
		// Quitting first offers the video panel until WatchHZ is saved as 1.
		MainMenu menu= Start ("WatchHZ=" + watched, "QuitGame");
		Assert.Equal (open, Program.Open (menu));
		Assert.Equal (quit, Engine.quit);
	}

	[Fact]
	public void IncentivizedAdPaysCoinsAndMarksVideoWatched ()
	{
		Start ("Coins=100", "ShowIncentivizedAd");
		// 100 saved coins plus 2500 paid for the video gives 2600.
		Assert.Equal (2600, Level.GetCoins ());
		Assert.Equal (1, Level.GetWatchHZ ());
		Assert.Contains ("HZIncentivizedAd.show", log.ToString ());
	}

	[Theory]
	[InlineData (4, "Panel_Ad")]
	[InlineData (5, main_panels)]
	public void OfferedAdShowsWhileCountBelowFive (int count, string open)
	{
		// The saved count under the ad's key decides it: below 5, the panel opens with its texture
		// set.
		MainMenu menu= Start ("ad7=" + count, "ad ad7");
		Assert.Equal (open, Program.Open (menu));
		Assert.Equal (count < 5, menu.adTexture.mainTexture != null);
	}

	[Fact]
	public void RefreshCoinsTextShowsCoinsSavedNow ()
	{
		MainMenu menu= Start ("Coins=100");
		Level.SetCoins (1234);
		// The label is reread from PlayerPrefs, so the 1234 saved after the start shows up.
		Program.Run (menu, "RefreshCoinsText");
		Assert.Equal ("1,234", menu.val_coins.text);
	}

	[Fact]
	public void MenuCameraPitchFollowsTiltWithinLimits ()
	{
		// Set before Start so that the first frames already read this tilt; the pitch settles at
		// 13 and the yaw at 237. A larger tilt moves the pitch only to 15.
		Input.acceleration= new Vector3 (0f, 5f, 0f);
		MainMenu menu= Start ("", "wait 2");
		Assert.Equal (13f, menu.main_camera.transform.eulerAngles.x, 1);
		Assert.Equal (237f, menu.main_camera.transform.eulerAngles.y, 1);
		Program.Run (menu, "tilt 0 8");
		Program.Run (menu, "wait 3");
		Assert.Equal (15f, menu.main_camera.transform.eulerAngles.x, 1);
	}
}
