// Replacement for the LeanTween tweening library: each tween moves frame by frame from the value
// it starts at to its target over its duration, then calls its completion; events go to listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Tweens advance in the Update of one runner object made by the first tween, easing from the start
/// value read on their first update. delayedCall is a tween that only waits, and cancel matches
/// both the object and the id.
/// </summary>
public enum LeanTweenType
{
    linear, easeOutQuad, easeInQuad, easeInOutQuad, easeOutBounce
}

public class LTEvent
{
    public int id;
}

public class LTDescr
{
    public int id;
    internal GameObject gameObject;
    internal float time, passed;
    internal Func<Vector3> get;
    internal Action<Vector3> set;
    internal Vector3? from;
    internal Vector3 to;
    internal LeanTweenType ease;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween runner;
    static int lastId;
    static List<LTDescr> tweens = new List<LTDescr>();
    static List<(int id, Action<LTEvent> callback)> listeners = new List<(int, Action<LTEvent>)>();

    void Update()
    {
        foreach (LTDescr d in tweens.ToList())
        {
            d.passed += Time.deltaTime;
            float t = Math.Min(1, d.passed / d.time);
            if (d.set != null)
            {
                d.from ??= d.get();
                d.set(d.from.Value + (d.to - d.from.Value) * Ease(d.ease, t));
            }
            if (t >= 1)
            {
                tweens.Remove(d);
                d.onComplete?.Invoke();
            }
        }
    }

    static float Ease(LeanTweenType ease, float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeOutQuad: return t * (2 - t);
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
            case LeanTweenType.easeOutBounce:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
            default: return t;
        }
    }

    static LTDescr Add(GameObject go, float time, Vector3 to, Func<Vector3> get, Action<Vector3> set)
    {
        if (runner == null)
            runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
        LTDescr d = new LTDescr { id = ++lastId, gameObject = go, time = time, to = to, get = get, set = set };
        tweens.Add(d);
        return d;
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, to, () => go.transform.localScale, v => go.transform.localScale = v);
    }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, to, () => go.transform.localPosition, v => go.transform.localPosition = v);
    }

    public static LTDescr moveLocalY(GameObject go, float to, float time)
    {
        Vector3 p = go.transform.localPosition;
        return moveLocal(go, new Vector3(p.x, to, p.z), time);
    }

    public static LTDescr delayedCall(GameObject go, float delay, Action callback)
    {
        return Add(go, delay, Vector3.zero, null, null).setOnComplete(callback);
    }

    public static void cancel(GameObject go, int id)
    {
        tweens.RemoveAll(d => d.id == id && d.gameObject == go);
    }

    /// <summary>
    /// The caller is ignored here, unlike LeanTween, which keeps it with the listener.
    /// </summary>
    public static void addListener(GameObject caller, int eventId, Action<LTEvent> callback)
    {
        listeners.Add((eventId, callback));
    }

    public static void dispatchEvent(int eventId)
    {
        foreach (var l in listeners.Where(l => l.id == eventId).ToList())
            l.callback(new LTEvent { id = eventId });
    }
}
