// Stand-in for the NGUI interface kit's UITweener: the base of the tweens, moving a value to a target over a duration.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    float duration, elapsed;
    bool running;

    // Adds the tween to go, or reuses the one there.
    protected static T Get<T>(GameObject go) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        return tween != null ? tween : go.AddComponent<T>();
    }

    // Starts from the current value; a duration of 0 or less sets the target at once.
    protected void Play(float time)
    {
        duration = time;
        elapsed = 0f;
        running = true;
        if (time <= 0f) Step(0f);
    }

    protected void Update()
    {
        if (running) Step(Time.deltaTime);
    }

    void Step(float deltaTime)
    {
        elapsed += deltaTime;
        float t = duration > 0f ? System.Math.Min(elapsed / duration, 1f) : 1f;
        Sample(t);
        running = t < 1f;
    }

    protected abstract void Sample(float t);
}
