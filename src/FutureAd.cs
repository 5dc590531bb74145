using UnityEngine;

// The ad on offer in the menu.
public class FutureAd : MonoBehaviour
{
	// the PlayerPrefs key of the ad, empty while there is none
	public string variabila= string.Empty;
	public Texture textura;
}
