/*
 * Spins the ball sprite about z at rotationSpeed degrees per second of game time, minus an offset.
 * Other code shifts that offset through the static SetOffsetAngleZ, which needs Start to have run
 * so the instance is set.
 */
using UnityEngine;

public class TextureRotator : MonoBehaviour 
{
	private static TextureRotator instance;
	public UI2DSprite ballTexture;
	public float offsetAngleZ;
	public float rotationSpeed = 1200;

	// Use this for initialization
	void Start () 
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		_RotateUITexture();
	}
	
	void _RotateUITexture ()
	{
		// The angle is computed from Time.time, not accumulated: at 0.5 s with an offset of 30 it
		// is 1200*0.5-30 = 570 degrees.
		ballTexture.transform.rotation = Quaternion.Euler (0,0,rotationSpeed*Time.time-offsetAngleZ);
	}
	
	void _SetOffsetAngle(float angleForOffset)
	{
		offsetAngleZ += angleForOffset;
		// Wraps once and only upward: 350 plus 20 becomes 10, but negative values stay as they
		// are.
		if (offsetAngleZ>360)
			offsetAngleZ-=360;
	}
	
	public static void SetOffsetAngleZ (float rotationOffset)
	{
		instance._SetOffsetAngle(rotationOffset);
	}

}
