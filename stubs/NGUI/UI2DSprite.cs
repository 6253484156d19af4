// Stand-in for the NGUI interface kit's UI2DSprite: a widget showing a Sprite.
using UnityEngine;

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
}
