// Stand-in for the NGUI interface kit's TweenPosition: moves an object's local position to a target over a duration.
using UnityEngine;

public class TweenPosition : UITweener
{
    Vector3 from, to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Get<TweenPosition>(go);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.Play(duration);
        return tween;
    }

    protected override void Sample(float t)
    {
        transform.localPosition = from + (to - from) * t;
    }
}
