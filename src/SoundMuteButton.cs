/*
 * Toggles sound mute on click and swaps the sprite between sound-on and sound-off images to match.
 * The local flag starts from SoundManager's stored state and is flipped after each SetMute call,
 * so the two stay in step.
 */
using UnityEngine;

public class SoundMuteButton : MonoBehaviour
{
    private bool isMuted;
    public UISprite spriteRenderer;

    void Start()
    {
        isMuted = SoundManager.ReadMuteState();
        UpdateMuteButton();
    }

    void OnClick()
    {
        SoundManager.SetMute(!isMuted);
        isMuted = !isMuted;
        UpdateMuteButton();
    }

    void UpdateMuteButton()
    {
        if (isMuted)
        {
             spriteRenderer.spriteName = "SoundOff";
        }
        else
        {
            spriteRenderer.spriteName = "SoundOn";
        }
    }


}
