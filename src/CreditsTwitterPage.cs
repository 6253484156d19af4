/*
 * On click, logs an analytics event and opens the Twitter page in a browser.
 */
using UnityEngine;

public class CreditsTwitterPage : MonoBehaviour
{

    void OnClick()
    {
        FlurryHandler.SendEvent("Show: Syritia Twitter Page");
        Application.OpenURL("https://twitter.com/SyriTia");
    }
}
