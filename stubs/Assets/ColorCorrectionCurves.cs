// Stand-in for Unity's Standard Assets image effect: enabling it greys the camera's picture (nothing is drawn here).
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : MonoBehaviour { }
}
