/*
 * On click, plays a hit sound and passes this object's name to MenuManager as the button's
 * identity.
 */
using UnityEngine;

public class MenuButtonText: MonoBehaviour 
{
	void OnClick()
    {
        SoundManager.PlayRandomHitSound();

        MenuManager.ButtonClicked(this.gameObject.name);
    }

}
