// Small working replacement for the UI tween package: a tweener plays once over unscaled time,
// after its delay, from the value it had at Begin to the target, then disables itself.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseInOut }
    public enum Style { Once }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay;
    public float duration;

    private bool playing;
    private float time;

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.method = Method.Linear;
        tween.delay = 0;
        tween.duration = duration;
        tween.playing = false;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        if (!playing)
        {
            playing = true;
            time = -delay;
        }
        time += Time.unscaledDeltaTime;
        if (time < 0)
            return;
        float factor = duration > 0 ? Math.Min(1, time / duration) : 1;
        if (method == Method.EaseInOut)
            factor = factor * factor * (3 - 2 * factor);
        Apply(factor);
        if (factor == 1)
            enabled = false;
    }

    /// <summary>
    /// Sets the value at factor (0 is the start, 1 exactly the target).
    /// </summary>
    protected abstract void Apply(float factor);

    protected static Vector3 Lerp(Vector3 from, Vector3 to, float factor)
    {
        return new Vector3(from.x * (1 - factor) + to.x * factor, from.y * (1 - factor) + to.y * factor, from.z * (1 - factor) + to.z * factor);
    }
}

public class TweenPosition : UITweener
{
    private Vector3 from, to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }

    protected override void Apply(float factor)
    {
        transform.localPosition = Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    private Vector3 from, to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }

    protected override void Apply(float factor)
    {
        transform.localScale = Lerp(from, to, factor);
    }
}

/// <summary>
/// Fades the object's CanvasGroup.
/// </summary>
public class TweenAlpha : UITweener
{
    private float from, to;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        tween.from = go.GetComponent<CanvasGroup>().alpha;
        tween.to = alpha;
        return tween;
    }

    protected override void Apply(float factor)
    {
        GetComponent<CanvasGroup>().alpha = from * (1 - factor) + to * factor;
    }
}
