/*
 * Two enums: lens flare styles numbered 0 to 2, and a tweak mode where Basic is 0 and Complex is
 * 1.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum LensflareStyle34
    {
        Ghosting = 0,
        Anamorphic = 1,
        Combined = 2,
    }


    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }
}
