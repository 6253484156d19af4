/*
 * Clicking this object hides both in-app purchase panes.
 */
using UnityEngine;

public class InAppPaneLoseFocus : MonoBehaviour
{
    public GameObject InAppPaneSweepers;
    public GameObject InAppPaneDiamonds;

    private void OnClick() {
        InAppPaneSweepers.SetActive(false);
        InAppPaneDiamonds.SetActive(false);
    }
}
