/*
 * When clicked, logs an analytics event and opens a mail composer to support with a fixed subject.
 */
using UnityEngine;

public class CreditsFeedback : MonoBehaviour 
{
	void OnClick()
	{
        FlurryHandler.SendEvent("Show: Feedback Mail Composer");
        Application.OpenURL("mailto:support@syritia.com?subject="+"NeonbeatFeedback");
    }
}
