using UnityEngine;

public class ToggleByPlatform : MonoBehaviour {
    public bool IsDisabledAtAndroid = true;
    void Awake()
    {
        // With the flag left at its default true, the object is removed on every platform, since
        // no platform check is made.
        if (IsDisabledAtAndroid)
        {
            gameObject.SetActive(false);
            Destroy(this.gameObject);
        }
        
    }

}
