// Stand-in for the GUI Animator package: GAui shows and hides its panel (no animation);
// GUIAnimSystem holds the auto-animation switch and the raycaster toggle.
using UnityEngine;

namespace SSAA
{
    public class GAui : MonoBehaviour
    {
        public void MoveIn(SEC.GUIAnimSystem.eGUIMove how)
        {
            gameObject.SetActive(true);
        }

        public void MoveOut(SEC.GUIAnimSystem.eGUIMove how)
        {
            gameObject.SetActive(false);
        }
    }
}

namespace SEC
{
    public class GUIAnimSystem
    {
        public enum eGUIMove { Self, Children, SelfAndChildren }

        public static GUIAnimSystem Instance { get; } = new GUIAnimSystem();

        public bool m_AutoAnimation = true;

        public void SetGraphicRaycasterEnable(Canvas canvas, bool enable)
        {
            if (canvas != null) canvas.enabled = enable;
        }
    }
}
