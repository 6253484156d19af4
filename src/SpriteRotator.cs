/*
 * Spins a UI2DSprite about z each frame from elapsed time, and shows or hides the bonus icon by
 * scaling this object between one and zero.
 */
using UnityEngine;

public class SpriteRotator : MonoBehaviour {
    public UI2DSprite bonusSprite;
    public float rotationSpeed = 1200f;
    public float offsetAngleZ;
    public Vector3 originalScale;
    void Start()
    {
        originalScale = Vector3.one;
        ClearBonusSprite();
    }

    void Update()
    {
        _RotateUITexture();
    }
    private void _RotateUITexture()
    {
        // The angle comes from absolute time, e.g. at 0.5 s with speed 1200 it is 600 minus
        // offsetAngleZ degrees.
        bonusSprite.transform.rotation = Quaternion.Euler(0, 0, (rotationSpeed * Time.time - offsetAngleZ));
    }

    public void SetBonusSprite(Sprite newSprite)
    {
        transform.localScale = originalScale;
        bonusSprite.sprite2D = newSprite;
    }

    public void ClearBonusSprite()
    {
        transform.localScale = Vector3.zero;
        bonusSprite.sprite2D = null;
    }
}
