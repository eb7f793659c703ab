using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mission's task texts: the target task, and the extra task's progress when one is done.
/// </summary>
public class GP_animation : MonoBehaviour
{
    public GameObject TargetTask;
    public Text TxtTargetTask;
    public GameObject ExtraTask;
    public Text TxtExtraTask;

    public void TargetTaskTextShow()
    {
        TxtTargetTask.text = PlayerPref.MissionTask;
        TargetTask.SetActive(true);
    }

    public void ExtraTaskCompleteShow(string text)
    {
        TxtExtraTask.text = text;
        ExtraTask.SetActive(true);
    }

    public void ExtraTaskCompleteHide()
    {
        ExtraTask.SetActive(false);
    }
}
