/*
 * When clicked, logs an analytics event and opens the game's Facebook page in a browser.
 */
using UnityEngine;

public class CreditsFacebookPage : MonoBehaviour 
{
	void OnClick()
	{
        FlurryHandler.SendEvent("Show: Neon Beat Facebook Page");
        Application.OpenURL("https://www.facebook.com/pages/Example-Page/1000000000000000");
	}
}
