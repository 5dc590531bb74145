// Stand-in for the Facebook sign-in plugin: shows nothing and logs each call.
using UnityEngine;

public class FacebookSNS
{
	static FacebookSNS instance= new FacebookSNS ();

	public static FacebookSNS Instance ()
	{
		return instance;
	}

	public void Login ()
	{
		Debug.Log ("FacebookSNS.Login");
	}
}
