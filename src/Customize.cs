/// <summary>
/// Sets the easing, style and delay of the tweener that Begin returned.
/// </summary>
public static class TweenerCustomize
{
    public static void Customize(this UITweener tweener, UITweener.Method method, UITweener.Style style, float delay)
    {
        tweener.method = method;
        tweener.style = style;
        tweener.delay = delay;
    }

    public static void Customize(this UITweener tweener, float delay)
    {
        tweener.delay = delay;
    }
}
