// Stand-in for the NGUI interface kit's UISprite: a widget showing an atlas sprite by name at a pixel size.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public int width, height;
}
