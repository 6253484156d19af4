// Stand-in for the NGUI interface kit's TweenRotation: turns an object's local rotation to a target over a duration.
using UnityEngine;

public class TweenRotation : UITweener
{
    Quaternion from, to;

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tween = Get<TweenRotation>(go);
        tween.from = go.transform.localRotation;
        tween.to = rot;
        tween.Play(duration);
        return tween;
    }

    protected override void Sample(float t)
    {
        transform.localRotation = Quaternion.Slerp(from, to, t);
    }
}
