/*
 * Shares text to Facebook and Twitter through Prime31's Android plugins. Static entry points
 * forward to the instance stored in Awake. Both plugins are initialized in Start, so sharing calls
 * must come after it. Facebook shares go through the share dialog, with fixed link fields and the
 * text as the description. Twitter posts directly when logged in and otherwise opens the login
 * dialog. The remaining methods log plugin results, and a coroutine slides a share pane in and
 * out.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;

public class SocialMediaManager : MonoBehaviour {
	private static SocialMediaManager instance;
	
	public GameObject twitterSharePane;
	
	private string postRedirectLink = "https://itunes.apple.com/app/neon-beat/id783606327";
	private string postRedirectLinkName = "Neon Beat";
	private string postCaption = "Neon Beat";

	private void Awake(){
		instance = this;
	}
	
	void Start () {
		FacebookAndroid.init (true);
		TwitterAndroid.init ("TWITTER_CONSUMER_KEY", "TWITTER_CONSUMER_SECRET");
	}
	
	public static void ShareViaFacebook(string postContent){
		instance._ShareViaFacebook (postContent);
	}
	
	private void _ShareViaFacebook(string postContent){
		Debug.Log ("Facebook - ShareViaFacebook ");
		
		// The hashtag is appended to every Facebook description before the dialog opens.
		postContent = postContent + " #neonbeat";
		
		Debug.Log ("Facebook - ShareViaFacebook - LoggedIn => Share");
		
		Dictionary<string, object> shareOptions = new Dictionary<string, object>()
		{
			{ "link", postRedirectLink },
			{ "name", postRedirectLinkName },
			{ "caption", postCaption },
			{ "description", postContent },
		};
		
		Dictionary<string, string> postParams = new Dictionary<string, string>();
		foreach (KeyValuePair<string, object> kvp in shareOptions) {
			postParams.Add (kvp.Key, (string)kvp.Value);
		}

		FacebookAndroid.showFacebookShareDialog (shareOptions);
	}
	
	/// <summary>
	/// Logs the error from a failed share dialog.
	/// </summary>
	void HandleshareDialogFailedEvent (Prime31.P31Error obj)
	{
		Debug.Log ("Error - HandleshareDialogFailedEvent" + obj.ToString());
	}
	
	
	void FacebookPostMessageCompletionHandler (string error, object result)
	{
		if (error != null)
			Debug.LogError (error);
		else
			Debug.Log ("Info - Facebook Post Message Completed");
	}
	
	void facebookDialogCompletedEvent (string url)
	{
		Debug.Log ("Facebook - dialogCompletedEvent: " + url);

	}
	void facebookDialogFailedEvent (string error)
	{
		Debug.Log ("Facebook - dialogFailedEvent: " + error);
	}
	
	void facebookComposerCompletedEvent (bool didSucceed)
	{
		Debug.Log ("facebookComposerCompletedEvent did succeed: " + didSucceed);
	}
	
	//#################################################################
	
	public static void ShareViaTwitter(string postContent){
		instance._ShareViaTwitter (postContent);
	}
	
	private void _ShareViaTwitter(string postContent){		
		Debug.Log ("Twitter - ShareViaTwitter ");
		
		postContent = postContent + " #neonbeat http://itunes.apple.com/app/id783606327";
		
		// When the user is not logged in, this text is not posted, and sharing has to be called
		// again after login.
		if (TwitterAndroid.isLoggedIn ()) {
			TwitterAndroid.postStatusUpdate (postContent);
		} else {
			TwitterAndroid.showLoginDialog ();
		}
	}
	
	void tweetSheetCompletedEvent (bool didSucceed)
	{
		Debug.Log ("Twitter - tweetSheetCompletedEvent didSucceed: " + didSucceed);
	}
	
	void twitterPostSucceeded (object result)
	{
		Debug.Log ("Twitter - Successfully posted to Twitter " + result.ToString());
	}
	
	void twitterPostFailed (string error)
	{
		Debug.Log ("Twitter - Post failed: " + error);
	}

	/// <summary>
	/// Slides the pane to the centre over 0.6s and holds it for 2.5s. It then slides the pane up to
	/// y 800, parks it below at y -650 and hides it, so the next run slides in from below.
	/// </summary>
	private IEnumerator _TwitterPostPane(){
		twitterSharePane.SetActive(true);
		
		TweenPosition.Begin(twitterSharePane, 0.6f, new Vector3(0, 0, -300));
		
		yield return new WaitForSeconds(2.5f);
		
		TweenPosition.Begin(twitterSharePane, 0.6f, new Vector3(0, 800, -300));
		
		yield return new WaitForSeconds(0.8f);
		
		twitterSharePane.transform.localPosition = new Vector3(0, -650, -300);
		twitterSharePane.SetActive(false);
	}
}
