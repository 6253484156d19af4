/*
 * On click, hides the menu panel and shows the social panel, both assigned in the inspector.
 */
using UnityEngine;

public class iossocial : MonoBehaviour {

    public GameObject menupanel;
    public GameObject iossocialpane;

    void OnClick()
    {
        menupanel.SetActive(false);
        iossocialpane.SetActive(true);
    }
}
