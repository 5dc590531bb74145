// Stand-in for the Google Play Games sign-in plugin: Login signs in at once; each call is logged.
using UnityEngine;

public class GoogleGPGS
{
	static GoogleGPGS instance= new GoogleGPGS ();
	bool logged_in;

	public static GoogleGPGS Instance ()
	{
		return instance;
	}

	public void Login ()
	{
		Debug.Log ("GoogleGPGS.Login");
		logged_in= true;
	}

	public bool IsUserLoggedIn ()
	{
		return logged_in;
	}

	public void UnlockAchievement (string id)
	{
		Debug.Log ("GoogleGPGS.UnlockAchievement " + id);
	}
}
