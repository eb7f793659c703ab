/*
 * Each frame sets localPosition by the base's factor, linearly from `from` to `to`.
 */
using UnityEngine;

public class XTweenPosition : XTweener
{
    public Vector3 from;
    public Vector3 to;

    public override void ChangeValue(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}
