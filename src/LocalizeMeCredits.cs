/*
 * At Start, picks the Turkish credits sprite on a Turkish system and the English one for any other
 * language.
 */
using UnityEngine;

public class LocalizeMeCredits : MonoBehaviour
{
    public UISprite creditsSprite;

    void Start() {
        if (Application.systemLanguage == SystemLanguage.Turkish) {
            creditsSprite.spriteName = "CreditsTR";
        } else {
            creditsSprite.spriteName = "CreditsEN";
        }
    }
}
