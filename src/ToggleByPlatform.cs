/*
 * On Android, when IsDisabledAtAndroid is set, the object is deactivated at once and destroyed at
 * the end of the frame.
 */
using UnityEngine;

public class ToggleByPlatform : MonoBehaviour {
    public bool IsDisabledAtAndroid = true;
    void Awake()
    {
        if (IsDisabledAtAndroid && Application.platform == RuntimePlatform.Android)
        {
            gameObject.SetActive(false);
            Destroy(this.gameObject);
        }
        
    }

}
