// Stand-in for the iTween animation library: fades and scales objects over time from a component on them.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { pingPong }
    public enum EaseType { easeInOutBounce }

    // Running tweens on this object; each steps by a time and says whether it has finished.
    readonly List<Func<float, bool>> tweens = new List<Func<float, bool>>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Fades the alpha of the labels and renderers of target and its children.
    public static void FadeTo(GameObject target, Hashtable args)
    {
        float alpha = Convert.ToSingle(args["alpha"]);
        Launch(target, args, () =>
        {
            List<Action<float>> fades = new List<Action<float>>();
            AddFades(target.transform, alpha, fades);
            return t => fades.ForEach(fade => fade(t));
        });
    }

    static void AddFades(Transform tr, float alpha, List<Action<float>> fades)
    {
        UILabel label = tr.GetComponent<UILabel>();
        if (label != null)
        {
            float from = label.color.a;
            fades.Add(t => label.color = WithAlpha(label.color, from + (alpha - from) * t));
        }
        Renderer renderer = tr.GetComponent<Renderer>();
        if (renderer != null)
        {
            Material material = renderer.material;
            float from = material.color.a;
            fades.Add(t => material.color = WithAlpha(material.color, from + (alpha - from) * t));
        }
        foreach (Transform child in tr) AddFades(child, alpha, fades);
    }

    static Color WithAlpha(Color c, float a)
    {
        return new Color(c.r, c.g, c.b, a);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    // Eases are taken as linear.
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 to = (Vector3)args["scale"];
        Launch(target, args, () =>
        {
            Vector3 from = target.transform.localScale;
            return t => target.transform.localScale = from + (to - from) * t;
        });
    }

    public static void Stop(GameObject target)
    {
        iTween component = target.GetComponent<iTween>();
        if (component != null) component.tweens.Clear();
    }

    // After "delay", begin() reads the start values and gives the setter for progress 0..1 over "time";
    // with "looptype" pingPong the progress then runs back and forth for good.
    static void Launch(GameObject target, Hashtable args, Func<Action<float>> begin)
    {
        float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        float elapsed = args.ContainsKey("delay") ? -Convert.ToSingle(args["delay"]) : 0f;
        bool pingPong = args["looptype"] is LoopType loop && loop == LoopType.pingPong;
        Action<float> apply = null;
        Func<float, bool> step = deltaTime =>
        {
            elapsed += deltaTime;
            if (elapsed < 0f) return false;
            if (apply == null) apply = begin();
            float t = time > 0f ? elapsed / time : 1f;
            if (pingPong)
            {
                t %= 2f;
                apply(t > 1f ? 2f - t : t);
                return false;
            }
            apply(Math.Min(t, 1f));
            return t >= 1f;
        };
        if (step(0f)) return;
        iTween component = target.GetComponent<iTween>();
        if (component == null) component = target.AddComponent<iTween>();
        component.tweens.Add(step);
    }

    void Update()
    {
        tweens.RemoveAll(step => step(Time.deltaTime));
    }
}
