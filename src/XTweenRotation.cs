/*
 * Sets local Euler angles linearly from `from` to `to`; by default one full turn about z.
 */
using UnityEngine;

public class XTweenRotation : XTweener
{
    public Vector3 from;
    public Vector3 to = new Vector3(0, 0, 360);

    public override void ChangeValue(float factor)
    {
        transform.localEulerAngles = Vector3.Lerp(from, to, factor);
    }
}
