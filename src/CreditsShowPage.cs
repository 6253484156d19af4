/*
 * On click, opens the url set in the inspector, then logs an analytics event whose text depends on
 * this GameObject's name.
 */
using UnityEngine;

public class CreditsShowPage : MonoBehaviour
{
    public string url;
    string eventString;

    void OnClick()
    {
		Application.OpenURL(url);

        if(this.gameObject.name == "GFIcon")
        {
            eventString="Show: GF Page";
        }
        else if (this.gameObject.name == "DesignLevelButton")
        {
            eventString = "Show: Design Level Page";
        }
        else
        {
            // Any other name gets the LinkedIn label; an object named X sends "Show: X LinkedIn
            // Page".
            eventString = "Show: " + gameObject.name + " LinkedIn Page";
        }
        FlurryHandler.SendEvent(eventString);
    }
}
