/*
 * Drops the halo's sorting order to 0 while this popup is enabled and restores it to 5 when the
 * popup is disabled.
 */
using UnityEngine;

public class PopupHaloAdjuster : MonoBehaviour
{
    public SpriteRenderer haloRenderer;

    void OnEnable() {
        haloRenderer.sortingOrder = 0;
    }

    void OnDisable() {
        haloRenderer.sortingOrder = 5;
    }
}
