// Stand-in for the NGUI interface kit's UIGrid: lays its active children out in a row, one cell apart.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public bool repositionNow;

    void Update()
    {
        if (repositionNow) Reposition();
    }

    public void Reposition()
    {
        repositionNow = false;
        int i = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeInHierarchy) child.localPosition = new Vector3(cellWidth * i++, 0f, 0f);
        }
    }
}
