// Stand-in for the NGUI interface kit's UITexture: a widget drawn with a Material.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Material material;
}
