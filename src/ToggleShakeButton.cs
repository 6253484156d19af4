/*
 * Button that toggles camera shake. Awake reads the saved setting, and Start applies it to
 * CameraActions along with the matching sprite. Each click flips the flag, applies it again and
 * spawns a localized alert label at the button.
 */
using UnityEngine;

public class ToggleShakeButton : MonoBehaviour
{
    public UISprite renderer;

    bool shouldShake;
    /// <summary>
    /// Key for the saved setting; shake defaults to on when nothing is stored.
    /// </summary>
    string shouldShakeString = "ShouldShake";
    
    void Awake()
    {
        shouldShake = CryptoPlayerPrefsX.GetBool(shouldShakeString, true);
    }
    void Start()
    {
        // Runs in Start rather than Awake, after scene objects have woken, so CameraActions gets
        // the saved state once it is set up.
        if (shouldShake)
        {
            renderer.spriteName = "ShakeOn";
            CameraActions.ChangeShakeState(true);
        }
        else
        {
            renderer.spriteName = "ShakeOff";
            CameraActions.ChangeShakeState(false);
        }
        
    }

    void OnClick()
    {
        // CameraActions.ChangeShakeState saves the flip.
        shouldShake = !shouldShake;
        _HandleShakeToggle();
    }

    private void _HandleShakeToggle()
    {
        string alertString;
        if (shouldShake)
        {
            renderer.spriteName = "ShakeOn";
            CameraActions.ChangeShakeState(true);
            // A Turkish system language selects the Turkish text; every other language gets
            // English.
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                alertString = "Titreşim Açık";
            }
            else
            {
                alertString = "Shake On";
            }

        }
        else
        {
            renderer.spriteName = "ShakeOff";
            CameraActions.ChangeShakeState(false);
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                alertString = "Titreşim Kapalı";
            }
            else
            {
                alertString = "Shake Off";
            }

        }

        // Requires a Resources prefab named "AlertText" that has an AlertText component. It is
        // placed at the button's position plus alertOffset and parented to the button.
        GameObject alertObject = Instantiate(Resources.Load("AlertText"), transform.position, Quaternion.identity) as GameObject;
        alertObject.transform.parent = transform;
        alertObject.transform.position = transform.position + alertOffset;
        alertObject.GetComponent<AlertText>().SetText(alertString);
    }

    /// <summary>
    /// The offset is added to the world position after parenting, so the button's scale does not
    /// change it.
    /// </summary>
    private Vector3 alertOffset = new Vector3(-0.13f, -0.065f, -0.2f);
}
