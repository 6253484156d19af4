/*
 * Plays the last Everyplay recording if one was made, and otherwise opens the Everyplay screen;
 * either way it logs the choice through FlurryHandler. Upload start and complete callbacks are
 * attached only while this object is enabled, and each is logged as an event.
 */
using UnityEngine;

public class EveryplayWatchButton : MonoBehaviour
{
    bool isVideoRecorded;

	void OnClick () 
    {
        if (isVideoRecorded)
        {
            Everyplay.PlayLastRecording();
            FlurryHandler.SendEvent("Show: Everyplay Recorded Video Page");
        }
        else
        {
            Everyplay.Show();
            FlurryHandler.SendEvent("Show: Everyplay Page");
        }
	}

    void OnEnable()
    {
        // Read only on enable, so a recording made while the button stays enabled goes unseen
        // until it is re-enabled.
        isVideoRecorded = MenuManager.instance.everyplayVideoRecorded;
        
        Everyplay.UploadDidComplete += _EveryplayUploadComplete;
        Everyplay.UploadDidStart +=_EveryplayUploadStart;
    }

    void OnDisable()
    {
        // Mirrors OnEnable, so a disabled button stays off the static upload events.
        Everyplay.UploadDidComplete-=_EveryplayUploadComplete;
        Everyplay.UploadDidStart-=_EveryplayUploadStart;
    }

    void _EveryplayUploadComplete(int videoId)
    {
        FlurryHandler.SendEvent("Everyplay Upload Complete");
    }
    void _EveryplayUploadStart (int videoId)
    {
        FlurryHandler.SendEvent("Everyplay Upload Start");
    }
}
