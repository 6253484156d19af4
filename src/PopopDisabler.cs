/*
 * Deactivates the GameObject holding this component, and its children, whenever OnClick runs.
 */
using UnityEngine;

public class PopopDisabler : MonoBehaviour 
{
    private void OnClick()
    {
        this.gameObject.SetActive(false); 
    }
}
