// Stand-in for the LeanTween plug-in: the tweens and sequences that the game's scripts start,
// moved on the engine's frames by a hidden updater object.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
    private static LTUpdater updater;

    public static LTSeq sequence() => new LTSeq { start = Time.time };

    public static LTDescr moveLocalZ(GameObject go, float to, float time) => Add(go, time, () =>
    {
        float from = go.transform.localPosition.z;
        return p =>
        {
            var v = go.transform.localPosition;
            v.z = from + (to - from) * p;
            go.transform.localPosition = v;
        };
    });

    public static LTDescr scale(GameObject go, Vector3 to, float time) => Add(go, time, () =>
    {
        var from = go.transform.localScale;
        return p => go.transform.localScale = from + (to - from) * p;
    });

    // The alpha of the object's MeshRenderer material colour.
    public static LTDescr alpha(GameObject go, float to, float time) => Add(go, time, () =>
    {
        var material = go.GetComponent<MeshRenderer>().material;
        float from = material.color.a;
        return p => material.color.a = from + (to - from) * p;
    });

    private static LTDescr Add(GameObject go, float time, Func<Action<float>> begin)
    {
        if (!updater) updater = new GameObject("~LeanTween").AddComponent<LTUpdater>();
        var tween = new LTDescr { go = go, start = Time.time, time = time, begin = begin };
        updater.tweens.Add(tween);
        return tween;
    }
}

internal class LTUpdater : MonoBehaviour
{
    internal readonly List<LTDescr> tweens = new List<LTDescr>();

    private void Update() => tweens.RemoveAll(t => !t.Step(Time.time));
}

public class LTDescr
{
    internal GameObject go;
    internal float start, time;
    internal Func<Action<float>> begin;
    private Action<float> apply;
    private bool sine;

    public LTDescr setEaseLinear()
    {
        sine = false;
        return this;
    }

    public LTDescr setEaseInSine()
    {
        sine = true;
        return this;
    }

    // Takes its start values when it begins; false once it has ended or its object is gone.
    internal bool Step(float now)
    {
        if (!go) return false;
        if (now < start) return true;
        apply ??= begin();
        float p = time <= 0 ? 1 : Math.Min(1, (now - start) / time);
        apply(sine ? 1 - (float)Math.Cos(p * Math.PI / 2) : p);
        return p < 1;
    }
}

/// <summary>An appended tween starts when those before it in the sequence end.</summary>
public class LTSeq
{
    internal float start, length;

    public LTSeq append(LTDescr tween)
    {
        tween.start = start + length;
        length += tween.time;
        return this;
    }
}
