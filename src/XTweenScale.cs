/*
 * Sets localScale linearly from `from` to `to` as the base's factor runs from 0 to 1.
 */
using UnityEngine;

public class XTweenScale : XTweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public override void ChangeValue(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}
