// Stand-in for the NGUI interface kit's TweenScale: changes an object's local scale to a target over a duration.
using UnityEngine;

public class TweenScale : UITweener
{
    Vector3 from, to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Get<TweenScale>(go);
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.Play(duration);
        return tween;
    }

    protected override void Sample(float t)
    {
        transform.localScale = from + (to - from) * t;
    }
}
