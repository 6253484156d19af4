/*
 * Shows every child block when enabled. A click plays a hit sound, breaks and hides each child,
 * then reports this button's name to MenuManager.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour 
{
	void OnEnable()
    {
        foreach (Transform t in transform)
        {
            t.gameObject.SetActive(true);
        }
    }
    void OnClick()
    {
        SoundManager.PlayRandomHitSound();

        foreach(Transform t in transform)
        {
            // Each child needs a MenuBlockScript, or GetComponent returns null here and the call
            // throws.
            t.gameObject.GetComponent<MenuBlockScript>().OnBreak();
            t.gameObject.SetActive(false);
        } 
        MenuManager.ButtonClicked(this.gameObject.name);
        
    }

}
