/*
 * At Start, picks the Turkish or English credits sprite by system language and also sets its size.
 * The two variants use different width and height values.
 */
using UnityEngine;

public class LocalizeMeCreditsGF : MonoBehaviour {
    public UISprite creditsSprite;

    void Start() {
        if (Application.systemLanguage == SystemLanguage.Turkish) {
            creditsSprite.spriteName = "CreditsGF_TR";
            creditsSprite.height = 59;
            creditsSprite.width = 140;
        } else {
            creditsSprite.spriteName = "CreditsGF_EN";
            creditsSprite.height = 66;
            creditsSprite.width = 200;
        }
    }
}
