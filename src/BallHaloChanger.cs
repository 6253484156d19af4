/*
 * Pulses the tint alpha of this object's material in time with SoundAnalyzer.TimeTick. Each tick
 * snaps alpha to ballHaloAlphaMax and restarts the fade timer, and Update then lerps alpha toward
 * ballHaloAlphaMin. SetColorHalo, reachable through the static instance, supplies the RGB and the
 * starting alpha.
 */
using UnityEngine;

public class BallHaloChanger : MonoBehaviour {
	public static BallHaloChanger instance;
    public float ballHaloAlphaMax;
    public float ballHaloAlphaMin;

	float ballHaloAlpha;
	float haloTime=0;

    Color colorHalo;

    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        SoundAnalyzer.TimeTick += TimeTickAction;
    }
    void OnDisable()
    {
        SoundAnalyzer.TimeTick -= TimeTickAction;
    }
	// Update is called once per frame
	void Update () {
	haloTime+=Time.deltaTime *2;
        // Lerps from the current alpha with a growing t, so the fade speeds up. haloTime rises at
        // twice real time, so alpha reaches the minimum half a second after a tick, when t hits 1.
        ballHaloAlpha = Mathf.Lerp(ballHaloAlpha, ballHaloAlphaMin,haloTime);
        renderer.material.SetColor("_TintColor", new Color(colorHalo.r, colorHalo.g, colorHalo.b,ballHaloAlpha));
	}
    void TimeTickAction()
    {
        haloTime = 0;
        ballHaloAlpha = ballHaloAlphaMax;
        renderer.material.SetColor("_TintColor",new Color(colorHalo.r, colorHalo.g, colorHalo.b,ballHaloAlpha));
    }

    public void SetColorHalo(Color newColorHalo)
    {
        colorHalo = newColorHalo;
        ballHaloAlpha = colorHalo.a;
    }
}
