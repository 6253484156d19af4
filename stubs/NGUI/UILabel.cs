// Stand-in for the NGUI interface kit's UILabel: a widget showing a text in a colour (iTween fades its alpha).
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = new Color(1f, 1f, 1f, 1f);
}
