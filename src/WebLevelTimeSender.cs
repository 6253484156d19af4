/*
 * Reports a finished level's index, type and time used to a stats server as query parameters of a
 * GET request. A static entry point forwards to the instance set in Awake. Nothing is sent when
 * the device reports no network reachability.
 */
using UnityEngine;
using System.Collections;

public class WebLevelTimeSender : MonoBehaviour {

    public static WebLevelTimeSender instance;
    void Awake()
    {
        instance = this;
    }

    public static void GetLevelCompleteTime(int levelIndex, int levelType, int timeUsed)
    {
        instance._GetLevelCompleteTime(levelIndex, levelType, timeUsed);
    }

    void _GetLevelCompleteTime(int levelIndex, int levelType, int timeUsed)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // The level index sent is one more than the one passed in.
            levelIndex++;
            var url =
            "http://www.stats-server.example/NeonBall/levelusagetime.php?levelindex="
            + levelIndex
            + "&leveltype=" + levelType
            + "&usedtime=" + timeUsed;
            StartCoroutine(SendData(url));
        }
    }

    IEnumerator SendData(string url)
    {
        // The request starts 0.3 seconds after the call.
        yield return new WaitForSeconds(0.3f);
        WWW www = new WWW(url);

        // Waits for the request to finish, but nothing is done with the response.
        yield return www;
    }



}
