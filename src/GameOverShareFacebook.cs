/*
 * Shares the run's cleared-block and diamond totals to Facebook. It reads the totals from
 * GameManager when the object is enabled, so the post shows the counts from that moment, not from
 * click time.
 */
using UnityEngine;

public class GameOverShareFacebook : MonoBehaviour {
    private int blockBreaked;
    private int coinGained;
    private string postContent;

    private void OnEnable() {
        blockBreaked = GameManager.GetBlockBreakedAtLevel();
        coinGained = GameManager.GetCoinGainedAtLevel();
    }

    private void OnClick() {
        // A Turkish system language gets Turkish text and every other language gets English; both
        // end with the same hashtag.
        if (Application.systemLanguage == SystemLanguage.Turkish) {
            postContent = blockBreaked + " blok temizledim ve " + coinGained + " elmas topladım. #neonbeat";
        } else {             
            postContent = "I cleared " + blockBreaked + " blocks and collected " + coinGained + " diamonds. #neonbeat"; 
        }
        SocialMediaManager.ShareViaFacebook(postContent);
    }
}
