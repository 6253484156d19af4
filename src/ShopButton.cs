/*
 * On click, activates the assigned InAppPane object.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour {
    public GameObject InAppPane;
    void OnClick() {
        InAppPane.SetActive(true);
    }
}
