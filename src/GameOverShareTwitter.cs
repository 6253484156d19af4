/*
 * Shares the run's cleared-block and diamond totals to Twitter. The totals are read from
 * GameManager on enable, not on click.
 */
using UnityEngine;

public class GameOverShareTwitter : MonoBehaviour {
    private int blockBreaked;
    private int coinGained;
    private string postContent;

    private void OnEnable() {
        blockBreaked = GameManager.GetBlockBreakedAtLevel();
        coinGained = GameManager.GetCoinGainedAtLevel();
    }

    private void OnClick() {
        // A Turkish system gets Turkish text and any other language gets English; unlike the
        // Facebook post, no hashtag is added.
        if (Application.systemLanguage == SystemLanguage.Turkish) {
            postContent = blockBreaked + " blok temizledim ve " + coinGained + " elmas topladım"; 
        } else {             
            postContent = "I cleared " + blockBreaked + " blocks and collected " + coinGained + " diamonds"; 
        }
        SocialMediaManager.ShareViaTwitter(postContent);
    }
}
