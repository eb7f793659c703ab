using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens only the alpha of the object's Image, RawImage or Text; its RGB is kept.
/// </summary>
public class XTweenAlpha : XTweener
{
    public float from = 1f;
    public float to = 1f;

    public override void ChangeValue(float factor)
    {
        Graphic graphic = GetComponent<Graphic>();
        if (graphic != null)
        {
            Color c = graphic.color;
            c.a = Mathf.Lerp(from, to, factor);
            graphic.color = c;
        }
    }
}
