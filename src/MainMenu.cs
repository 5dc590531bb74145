/*
 * Runs the main menu. On first launch it writes starting save values, loads the Garage scene
 * additively and starts a fade in. Start fills the coin, time, distance and level labels from
 * Level and may open a seasonal, rate or share panel. Panels are addressed by integer id: SetPanel
 * opens one and CloseOthers closes the rest, while Back picks the parent id. Fades are coroutines
 * that LateUpdate starts once per flag, and FadeInOut changes panels while the screen is fully
 * black, so the garage is built or torn down while hidden.
 */
using UnityEngine;
using System.Collections;
using System;

public class MainMenu : MonoBehaviour
{
	//menu panel
	private int currentPanel= 0;
	private int lastPanel = 0;
	public CustomPanel Panel_Main;
	public CustomPanel Panel_Left;
	public CustomPanel Panel_Right;
	
	public CustomPanel Panel_Stats;
	public CustomPanel Panel_About;
	public CustomPanel Panel_Settings;
	public CustomPanel Panel_ChooseCar;
	public CustomPanel Panel_CustomizeCar;
	public CustomPanel Panel_MapChooser;
	public CustomPanel Panel_ModeChooser;
	public CustomPanel Panel_Purchases;
	public CustomPanel Panel_Rate;
	public CustomPanel Panel_FbShare;
	public CustomPanel Panel_Watch;
	public CustomPanel Panel_Christmas;
	public CustomPanel Panel_Ad;

	
	/// <summary>
	/// Stays visible only when Start takes the December branch and returns before hiding it.
	/// </summary>
	public GameObject button_christmas;
	public GameObject GameAdd;
	
	/// <summary>
	/// Escape on the main panel arms a two-second window from last_update; a second press inside it
	/// quits.
	/// </summary>
	bool clicked_once= false;
	float last_update = 0.0f;
	
	/// <summary>
	/// Cleared only once the ad texture is non-null, so Update keeps reopening panel 15 every frame
	/// until it arrives.
	/// </summary>
	bool isNotShown = true;
	
	//garage
	public VehicleChooser vChooser;
	public CarCustomizer carCustomizer;
	
	//audio
	public AudioSource btn_sound;
	
	private int minutes;
	
	public GameObject map_locked_popup;
	public UILabel map_locked_label;
	
	public GameObject locked_map2;
	public GameObject locked_map3;
	public GameObject locked_map4;
	public GameObject locked_map5;
	public GameObject locked_map6;
	
	// fade things
	public GameObject main_camera;
	public UISprite transition;
	bool fade_to_transparent= false;
	bool fade_to_black= false;
	
	public bool fade_to_garage= false;
	public bool fade_to_menu= false;
	
	/// <summary>
	/// The garage objects come from an additively loaded scene, so LateUpdate polls for them until
	/// they exist.
	/// </summary>
	bool garage_things_found= false;
	
	public GarageCamera garage_cam_script;
	public Transform Garage_Car_Pos;
	public Transform Garage_Cam_Pos;
	public Transform Garage_Camera_Target;
	public Transform Init_Cam_Pos;
	
	
	
	
	// panel game
	public UILabel dist_metrics;
	public UILabel val_coins;
	public UILabel val_dist;
	public UILabel val_time;
	public UILabel val_level;
	public UISlider dist_to_level_slider_top;
	public UILabel dist_for_nextLvl_top;
	
	
	//facebook
	public GameObject fb_login_btn;
	public GameObject google_login_btn;
	public GameObject fb_like_btn;
	public GameObject stats_fb_notlogged_panel;
	public GameObject stats_fb_loggedin_panel;
	
	//level up
	public UILabel your_Level;
	public UILabel next_Level;
	public UILabel dist_for_nextLvl;
	public GameObject level_up_container;
	public UISlider dist_to_level_slider;
	
	//share
	public GameObject fbshare;
	public GameObject g_share;
	
	public FutureAd futureAd;
	public UITexture adTexture;
	private void Awake ()
	{
		Application.targetFrameRate = 60;
		// A zero first-time flag means no save yet, so starting values are written before anything
		// reads them.
		if (Level.GetFirstTime() == 0) {
			SetFirstTimeThings();
		}
		// Each secondary panel is moved to x = 4 before any of them is opened.
		Panel_Stats.gameObject.transform.position= new Vector3(4f,0f,0f);
		Panel_About.gameObject.transform.position= new Vector3(4f,0f,0f);
		Panel_Settings.gameObject.transform.position= new Vector3(4f,0f,0f);
		Panel_ChooseCar.gameObject.transform.position= new Vector3(4f,0f,0f);
		Panel_CustomizeCar.gameObject.transform.position= new Vector3(4f,0f,0f);
		Panel_MapChooser.gameObject.transform.position= new Vector3(4f,0f,0f);
		Panel_ModeChooser.gameObject.transform.position= new Vector3(4f,0f,0f);
		Panel_Purchases.gameObject.transform.position= new Vector3(4f,0f,0f);
		Panel_Rate.gameObject.transform.position= new Vector3(4f,0f,0f);
	
		// Unity finishes an additive load later than this call, which is why the garage anchors
		// are looked up in LateUpdate rather than here.
		Application.LoadLevelAdditive ("Garage");
		transition.gameObject.SetActive( true );
		// The transition sprite is activated here and faded to transparent on the first
		// LateUpdate.
		fade_to_transparent= true;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Banner and interstitial ads run only while the remove-ads value is 0.
		if (Level.GetRemoveAds() == 0) {
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Universal_SmartBanner, AdmobAd.AdLayout.Bottom_Centered);
			if(Level.showads == 1)
			{
			HZInterstitialAd.show( string.Empty );
			}
		}
		GoogleGPGS.Instance().Login();
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		
		Level.mode = 0;
		Level.map = 0;
		
		// Runs before the labels are filled so the level read below already includes any level
		// gained.
		LevelUP ();
		DoAchievements ();

		// Map locks open by level: level 2 unlocks maps 2 and 6, level 3 unlocks maps 3 and 4,
		// level 4 unlocks map 5.
		if (Level.GetLevel () >= 2) {
			locked_map2.SetActive (false);
			locked_map6.SetActive (false);
		}
		if (Level.GetLevel () >= 3) {
			locked_map3.SetActive (false);
		}
		if (Level.GetLevel () >= 3) {
			locked_map4.SetActive (false);
		}
		if (Level.GetLevel () >= 4) {
			locked_map5.SetActive (false);
		}

		RefreshCoinsText ();
		

		// Total time is in seconds and minutes are not wrapped into hours, e.g. 3725 gives
		// "62:05".
		int t= Level.GetTotalTime ();
		minutes= t/60;
		int seconds= t % 60;
		val_time.text= minutes.ToString("00") + ":" + seconds.ToString("00");
		
		
		float d= Level.GetTotalDistance();
		if (d == 0) {
			val_dist.text= "0000";
		} else {
		
			
			// A speed setting of 0 means kilometres; otherwise km are converted to miles, e.g. 10
			// km shows "6.21" "Mi".
			if (Level.GetSpeed() == 0) {
				val_dist.text= d.ToString ("F2");
				dist_metrics.text= "KM";
			} else {
				d *= 0.621371f;
				val_dist.text= d.ToString ("F2");
				dist_metrics.text= "Mi";
			}
		}
		// for the initial bar in garage
		if (Level.GetSpeed() == 0) {
			dist_metrics.text= "KM";
		} else {
			dist_metrics.text= "Mi";
		}
		val_level.text= Level.GetLevel().ToString();
		
		// Levels below 5 show progress toward the next level; at level 5 the progress container is
		// hidden.
		if (Level.GetLevel() < 5) {
			your_Level.text= Level.GetLevel().ToString();
			next_Level.text= (Level.GetLevel() + 1).ToString();
			val_level.text= Level.GetLevel().ToString();
			dist_for_nextLvl.text= StringDistNextLevel();
			dist_for_nextLvl_top.text= dist_for_nextLvl.text;
			dist_to_level_slider.value= SliderDistNextLevel();
			dist_to_level_slider_top.value= dist_to_level_slider.value;
		} else {
			level_up_container.SetActive(false);
		}
		
		if (Level.GetGoogleLogin() == 1) {
			GoogleGPGS.Instance().Login();
			RefreshSocialGoogle();
		} 
		
		if (Level.GetFbLogin() == 1) {
			FacebookSNS.Instance().Login();
			RefreshSocialFacebook();
		}
		
		// Stores the side panels' current positions as their init_pos.
		Panel_Left.init_pos= Panel_Left.transform.position;
		Panel_Right.init_pos= Panel_Right.transform.position;
		
		
		// From 17 to 26 December, until the Christmas value is set, this opens panel 14 and
		// returns, so the play counter and the rate and share prompts are skipped for that launch.
		if (DateTime.Now.Month == 12 && Level.GetChristmas() == 0) {
			if (DateTime.Now.Day >= 17 && DateTime.Now.Day <= 26) {
				SetPanel(14);
				return;
			}
		}
		button_christmas.SetActive(false);
		// Counted on each other launch; the rate panel opens only on exactly the fifth.
		Level.SetPlayTimes(Level.GetPlayTimes() + 1);
		if (Level.GetPlayTimes() == 5) {
			SetPanel(11); // rate
		}	
		
		// The shared flag is set before the panel opens, so this share prompt appears at most
		// once.
		if (Level.GetFbShared() == 0) {
			if (Level.GetPlayTimes() > 5 && Level.GetFbLogin() == 1) {
				Level.SetFbShared(1);
				SetPanel(12); // share
			}
		}
		

	}
	
	/// <summary>
	/// Offers the watch panel instead of quitting until the watched value is set.
	/// </summary>
	public void QuitGame ()
	{
		if (Level.GetWatchHZ() == 0) {
			SetPanel(13); // watch a video
		} else {
			Application.Quit ();
		}
	}
	
	/// <summary>
	/// Coins and the watched value are written before the ad is asked to show; nothing here waits
	/// for the ad's result.
	/// </summary>
	public void ShowIncentivizedAd() {
		Level.SetCoins(Level.GetCoins() + 2500);
		Level.SetWatchHZ(1);
		HZIncentivizedAd.show ();
	}
	
	/// <summary>
	/// Panel 7 returns to 6 and resets the customizer, panel 9 returns to 8, and every other id
	/// returns to 0. For 6 and 10, panel 0 opens at once and the queued fade later sets 0 or 8 at
	/// full black.
	/// </summary>
	public void Back ()
	{
		int back_to= 0;
		if (currentPanel == 7) {
			back_to= 6;
			carCustomizer.ResetBack();
		} else if (currentPanel == 6 || currentPanel == 10) {
			vChooser.PopupCoins(false);
			fade_to_menu= true;
		} else if (currentPanel == 9) {
			back_to= 8;
		}
		
		SetPanel (back_to);
	}
		
		
		
	/// <summary>
	/// Panel 0 is made up of the left, right and main panels, so all three open together.
	/// </summary>
	public void SetPanel (int p)
	{
				lastPanel = currentPanel;
				currentPanel = p;

		if (p == 0) {
			Panel_Left.Open ();
			Panel_Right.Open ();
			Panel_Main.Open ();
		}
		else if (p == 2) {
			Panel_Stats.Open ();
		} else if (p == 3) {
			Panel_About.Open ();
		}
		else if (p == 5) {
			Panel_Settings.Open ();
		} else if (p == 6) {
			Panel_ChooseCar.Open ();
		} else if (p == 7) {
			Panel_CustomizeCar.Open ();
		} else if (p == 8) {
			Panel_MapChooser.Open ();
		} else if (p == 9) {
			Panel_ModeChooser.Open ();
		} else if (p == 10) {
			Panel_Purchases.Open ();
		} else if (p == 11) {
			Panel_Rate.Open ();
		} else if (p == 12) {
			Panel_FbShare.Open ();
		} else if (p == 13) {
			Panel_Watch.Open ();
		} else if (p == 14) {
			Panel_Christmas.Open ();
		} else if (p == 15) {
			Panel_Ad.Open ();
		} 
		
		
		CloseOthers (currentPanel);
	}
		
	/// <summary>
	/// The checks are separate ifs rather than else-ifs, so every panel except the one matching p
	/// is closed.
	/// </summary>
	public void CloseOthers (int p) {
		if (p != 0 ) {
			Panel_Left.Close ();
			Panel_Right.Close ();
			Panel_Main.Close ();
		} if (p != 2) {
			Panel_Stats.Close ();
		} if (p != 3) {
			Panel_About.Close ();
		} if (p != 5) {
			Panel_Settings.Close ();
		} if (p != 6) {
			Panel_ChooseCar.Close ();
		} if (p != 7) {
			Panel_CustomizeCar.Close ();
		} if (p != 8) {
			Panel_MapChooser.Close ();
		} if (p != 9) {
			Panel_ModeChooser.Close ();
		} if (p != 10) {
			Panel_Purchases.Close ();
		} if (p != 11) {
			Panel_Rate.Close ();
		} if (p != 12) {
			Panel_FbShare.Close ();
		} if (p != 13) {
			Panel_Watch.Close ();
		} if (p != 14) {
			Panel_Christmas.Close ();
		} if (p != 15) {
			Panel_Ad.Close ();
		} 
		
		
		
 	}
	
	/// <summary>
	/// Gives a non-negative remainder even for negative x, e.g. mod(-1, 5) = (-1 % 5 + 5) % 5 = 4.
	/// </summary>
	int mod (int x, int m)
	{
		return (x % m + m) % m;
	}
	private void Update()
	{
		// The PlayerPrefs int stored under futureAd.variabila must be below 5 for the ad panel to
		// open.
		if(futureAd.variabila != string.Empty && isNotShown &&                                PlayerPrefs.GetInt( futureAd.variabila ) < 5 )
		{
			adTexture.mainTexture = futureAd.textura;
			SetPanel(15);
			if( adTexture.mainTexture != null )
			isNotShown = false;
		}
	}
	
	void LateUpdate ()
	{
		if (!garage_things_found) {		// check to see if the menu found the empty game objects in garage
			GameObject g= GameObject.Find("Garage_Car_Pos");
			if (g != null) {
				Garage_Car_Pos= GameObject.Find("Garage_Car_Pos").transform;
				Garage_Cam_Pos= GameObject.Find("Garage_Cam_Pos").transform;
				Garage_Camera_Target= GameObject.Find("Garage_Camera_Target").transform;
				
				// and give them to the camera script
				garage_cam_script.target= Garage_Camera_Target.transform;
				garage_things_found= true;
			}
		}
		// Each fade flag is one-shot: it starts its coroutine once and is cleared in the same
		// frame.
		if (fade_to_transparent) {
			StartCoroutine (FadeOuter (transition, 1.5f));
			fade_to_transparent= false;
			if(transition.color.a <= 0.1f) 
				transition.gameObject.SetActive(false);
		}if (fade_to_black) {
			StartCoroutine (FadeIn (transition, 0.4f));
			fade_to_black= false;
		}
		if (fade_to_garage) {
			StartCoroutine (FadeInOut (transition, 1f, true));
			fade_to_garage= false;
		}
		if (fade_to_menu) {
			StartCoroutine (FadeInOut (transition, 1f, false));
			fade_to_menu= false;
		}
		
		
		// Away from the main panel Escape acts as Back. On the main panel the first press starts
		// the window, and a later press after it expires starts it again. The button sound plays
		// on every Escape.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (currentPanel != 0) {
				Back ();
			} else {
				if(!clicked_once) {
					clicked_once = true;
					last_update = Time.time;
				} else {
					if (Time.time < last_update + 2.0f) {
						Debug.Log("quit");
						Application.Quit();
					} else {
						clicked_once = true;
						last_update = Time.time;
					}
				}
			}
			btn_sound.Play();
		}
	}
	
	/// <summary>
	/// Alpha rises linearly by frame time and is set to exactly 1 afterwards, because the last
	/// frame can stop short.
	/// </summary>
	public IEnumerator FadeIn (UIWidget w, float durationInSeconds)
	{
		float currentTime = 0.0f;
		while (currentTime < durationInSeconds) {
			w.alpha = Mathf.Lerp (0, 1, currentTime / durationInSeconds);
			currentTime += Time.deltaTime;
			yield return null;
		}
		w.alpha = 1;
	}
	
	/// <summary>
	/// Starts from the current alpha, so a sprite that is already partly faded does not jump. The
	/// widget is deactivated at the end.
	/// </summary>
	IEnumerator FadeOuter (UIWidget w, float durationInSeconds)
	{
		float startA= w.alpha;
		float currentTime = 0.0f;
		while (currentTime < durationInSeconds) {
			w.alpha = Mathf.Lerp (startA, 0, currentTime / durationInSeconds);
			currentTime += Time.deltaTime;
			yield return null;
		}
		w.alpha = 0;
		w.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// The duration is split in half, so 1 second gives 0.5 s to black and 0.5 s back. Alpha is set
	/// on w, but activation uses the transition field.
	/// </summary>
	public IEnumerator FadeInOut (UIWidget w, float durationInSeconds, bool toGarage)
	{
		durationInSeconds= durationInSeconds/2;
		transition.gameObject.SetActive( true );
		float currentTime = 0.0f;
		while (currentTime < durationInSeconds) {
			w.alpha = Mathf.Lerp (0, 1, currentTime / durationInSeconds);
			currentTime += Time.deltaTime;
			yield return null;
		}
		w.alpha= 1;
		if( toGarage ) {
			SetPanel(6);
			vChooser.InitiateGarage();
			carCustomizer.Initiate(Level.GetCar());
		} else {
			// When the user-has-a-car value is 0 the menu returns to the main panel; otherwise it
			// opens the map chooser.
			if ( Level.GetUserHasACar() == 0 )
				SetPanel(0);
			else
				SetPanel(8);
			vChooser.DestroyGarage();
		}
		float startA= w.alpha;
		currentTime = 0.0f;
		while (currentTime < durationInSeconds) {
			w.alpha = Mathf.Lerp (startA, 0, currentTime / durationInSeconds);
			currentTime += Time.deltaTime;
			yield return null;
		}
		
		w.alpha = 0;
		transition.gameObject.SetActive( false );
	}
	
	public void UpdateUnlockToXp ()
	{
	}
	
	/// <summary>
	/// Thresholds are strict and cumulative, e.g. 55 km unlocks the 2, 10 and 50 achievements.
	/// Nothing is unlocked unless Google is already logged in.
	/// </summary>
	void DoAchievements ()
	{
		
		
		float km= Level.GetTotalDistance ();
		
		
		
		if(GoogleGPGS.Instance().IsUserLoggedIn()) {
			
			if(km > 2f)
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_DRIVE_2" );
			if(km > 10f)
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_DRIVE_10" );
			if(km > 50f)
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_DRIVE_50" );
			if(km > 100f)
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_DRIVE_100" );
			
			// Car thresholds are strict too, so 4 purchased cars unlock only the first car
			// achievement.
			int cars= GetTotalPurchasedCars();
			if(cars > 3)
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_CARS_3" );
			if(cars > 10)
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_CARS_10" );
			if(cars > 20)
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_CARS_20" );
		
		}
	}
	
	public void RefreshSocialGoogle ()
	{
		google_login_btn.SetActive (false);
		g_share.SetActive (true);
	}
	
	/// <summary>
	/// Hides the login button and shows the share and logged-in stats panels. The like button
	/// appears only while the liked value is 0.
	/// </summary>
	public void RefreshSocialFacebook ()
	{
		fb_login_btn.SetActive (false);
		
		fbshare.SetActive (true);
		if (Level.GetFbLiked () == 0) {
			fb_like_btn.SetActive (true);
		} else {
			fb_like_btn.SetActive (false);
		}
		stats_fb_loggedin_panel.SetActive (true);
		stats_fb_notlogged_panel.SetActive (false);
	}
	 
	
	int GetXpToUnlock () {
		return 0;
	}
	
	public void RefreshCoinsText () {
		// The "#,#" format renders zero as an empty string, so zero is written out explicitly.
		// Other values get group separators, e.g. 25000 gives "25,000".
		if (Level.GetCoins () == 0) {
			val_coins.text= "0000";
		} else {
			val_coins.text= Level.GetCoins().ToString("#,#");
		}
	}
	
	/// <summary>
	/// Returns the distance needed to finish the current level: the gaps between the LevelUP
	/// thresholds (100, 350, 850, 1850 km), roughly scaled by 0.62 for miles. Level 5 and any other
	/// level give 0.
	/// </summary>
	float GetDistNextLevel ()
	{
		float dist = 0; 
		if (Level.GetSpeed () == 0) {
			switch (Level.GetLevel ()) {
			case 1:
				dist = 100;
				break;
			case 2:
				dist = 250;
				break;
			case 3:
				dist = 500;
				break;
			case 4:
				dist = 1000;
				break;
			default:
				dist= 0;
				break;	
			}
		} else {
			switch (Level.GetLevel ()) {
			case 1:
				dist = 60;
				break;
			case 2:
				dist = 155;
				break;
			case 3:
				dist = 310;
				break;
			case 4:
				dist = 620;
				break;
			default:
				dist= 0;
				break;	
			}
		}
		return dist;
	}
	
	/// <summary>
	/// Counts the purchased values for car indices 0 to 24.
	/// </summary>
	int GetTotalPurchasedCars() {
		int cars = 0;
		for (int i = 0; i < 25; i++) {
			if(Level.GetPurchasedCar(i) == 1)
				cars++;
		}
		
		return cars;
	}
	
	/// <summary>
	/// Progress is total distance minus the distance where the current level began. For example, km
	/// at level 2 with 180.7 km gives 180 - 100 = 80, so "80/250 KM"; miles at level 3 with 400 km
	/// gives 248.4 - 217, cast to 31, so "31/310 Mi".
	/// </summary>
	string StringDistNextLevel () {
		string distMetrics= " KM";
		int level= Level.GetLevel();
		int d= 0;
		if (Level.GetSpeed () == 0) {
			switch (level) {
			case 1:
				d = ( int )Level.GetTotalDistance ();
				break;
			case 2:
				d = ( int )Level.GetTotalDistance () - 100;
				break;
			case 3:
				d = ( int )Level.GetTotalDistance () - 350;
				break;
			case 4:
				d = ( int )Level.GetTotalDistance () - 850;
				break;
			default:
				d = 0;
				break;	
			}
		} else {
			distMetrics= " Mi";
			switch (level) {
			case 1:
				d = ( int )( Level.GetTotalDistance () * 0.621f );
				break;
			case 2:
				d = ( int )( Level.GetTotalDistance () * 0.621f - 60f );
				break;
			case 3:
				d = ( int )( Level.GetTotalDistance () * 0.621f - 217f );
				break;
			case 4:
				d = ( int )( Level.GetTotalDistance () * 0.621f - 528f );
				break;
			default:
				d = 0;
				break;	
			}
		}
		return d.ToString() + "/" + GetDistNextLevel().ToString() + distMetrics;
	}
	
	/// <summary>
	/// Uses the same progress as StringDistNextLevel, but in miles the cast happens before the
	/// subtraction. The result is a fraction of the level span, e.g. 80 / 250 = 0.32. When progress
	/// is 0, including level 5 where the span is 0, no division happens.
	/// </summary>
	float SliderDistNextLevel () {
		int level= Level.GetLevel();
		float d= 0f;
		float r= 0f;
		if (Level.GetSpeed () == 0) {
			switch (level) {
			case 1:
				d = ( int )Level.GetTotalDistance ();
				break;
			case 2:
				d = ( int )Level.GetTotalDistance () - 100;
				break;
			case 3:
				d = ( int )Level.GetTotalDistance () - 350;
				break;
			case 4:
				d = ( int )Level.GetTotalDistance () - 850;
				break;
			default:
				d = 0;
				break;	
			}
		} else {		// km is default, but setting is set to mi, so we need to make the conversion from km to mi (0.621f)
			switch (level) {
			case 1:
				d = ( int ) ( Level.GetTotalDistance () * 0.621f );
				break;
			case 2:
				d = ( int ) (Level.GetTotalDistance () * 0.621f) - 60;
				break;
			case 3:
				d = ( int ) (Level.GetTotalDistance () * 0.621f) - 217;
				break;
			case 4:
				d = ( int ) (Level.GetTotalDistance () * 0.621f) - 528;
				break;
			default:
				d = 0;
				break;	
			}
		}
		

		
		if (d != 0) {
			r = d / GetDistNextLevel ();
		} else {
			r = 0f;
		}
		return r;
	}
	
	
	/// <summary>
	/// The else-if chain raises at most one level per call. A total of 400 km at level 1 gives
	/// level 2 now and level 3 on a later launch.
	/// </summary>
	void LevelUP () {
		if ((int)Level.GetTotalDistance () > 100 && Level.GetLevel () < 2) {
			Level.SetLevel( 2 );
			if(GoogleGPGS.Instance().IsUserLoggedIn())
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_LEVEL_2" );
		} else if ((int)Level.GetTotalDistance () > 350 && Level.GetLevel () < 3) {
			Level.SetLevel( 3 );
			if(GoogleGPGS.Instance().IsUserLoggedIn())
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_LEVEL_3" );
		} else if ((int)Level.GetTotalDistance () > 850 && Level.GetLevel () < 4) {
			Level.SetLevel( 4 );
			if(GoogleGPGS.Instance().IsUserLoggedIn())
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_LEVEL_4" );
		} else if ((int)Level.GetTotalDistance () > 1850 && Level.GetLevel () < 5) {
			Level.SetLevel( 5 );
			if(GoogleGPGS.Instance().IsUserLoggedIn())
				GoogleGPGS.Instance().UnlockAchievement( "ACHIEVEMENT_ID_LEVEL_5" );
		} 
	}
	
	
	
	/// <summary>
	/// Writes the first-time flag, 25000 starting coins, mirror 1, car 0 and level 1, then a
	/// starting colour value for each car index from 0 to 28.
	/// </summary>
	void SetFirstTimeThings () {
		Level.SetFirstTime(1);
		Level.SetCoins (25000);
		
		Level.SetMirror(1);
		
		Level.SetCar(0);
		Level.SetLevel (1);
		
		
		Level.SetCarColor (0, 5);
		Level.SetCarColor (1, 45);
		Level.SetCarColor (2, 44);
		Level.SetCarColor (3, 37);
		Level.SetCarColor (4, 2);
		Level.SetCarColor (5, 40);
		Level.SetCarColor (6, 1);
		Level.SetCarColor (7, 43);
		Level.SetCarColor (8, 28);
		Level.SetCarColor (9, 46);
		Level.SetCarColor (10, 2);
		Level.SetCarColor (11, 45);
		Level.SetCarColor (12, 8);
		Level.SetCarColor (13, 33);
		Level.SetCarColor (14, 2);
		Level.SetCarColor (15, 1);
		Level.SetCarColor (16, 44);
		Level.SetCarColor (17, 35);
		Level.SetCarColor (18, 19);
		Level.SetCarColor (19, 43);
		Level.SetCarColor (20, 22);
		Level.SetCarColor (21, 6);
		Level.SetCarColor (22, 43);
		Level.SetCarColor (23, 38);
		Level.SetCarColor (24, 1);
		Level.SetCarColor (25, 1);
		Level.SetCarColor (26, 43);
		Level.SetCarColor (27, 42);
		Level.SetCarColor (28, 45);
		
		
		
		
		
		
	}
}
