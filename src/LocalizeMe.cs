/*
 * At Start, sets the label once: the Turkish string on a Turkish system and the Other string
 * everywhere else.
 */
using UnityEngine;

public class LocalizeMe : MonoBehaviour
{
    //Edit them in the Inspector
    public string Turkish;
    public string Other;

    public UILabel Label;

    void Start() {
        if (Application.systemLanguage == SystemLanguage.Turkish) {
            Label.text = Turkish;
        } else {
            Label.text = Other;
        }
    }
}
