// Stand-in for the NGUI interface kit's UIGrid: lays its active children out in a row, 200 units apart.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public bool repositionNow;

    public void Reposition()
    {
        repositionNow = false;
        int i = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeInHierarchy) child.localPosition = new Vector3(200f * i++, 0f, 0f);
        }
    }
}
