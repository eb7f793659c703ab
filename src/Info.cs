/*
 * Runs an intro: newsd starts the music, slides title (with its children) and skip in, shows
 * Missioninfosimple after skiptime seconds and destroys this object one second later. skipinfo
 * cancels only the scheduled reveal; the destroy still happens. Awake turns off GUIAnimSystem auto
 * animation, so panels move only on explicit calls.
 */
using UnityEngine;
using SSAA;
using SEC;
public class Info : MonoBehaviour
{
    public Canvas m_Canvas;
    public GAui title;
    public GAui skip;
    public AudioSource music;
    public GameObject Missioninfosimple;
    public int skiptime = 20;
    void Start()
    {
        GUIAnimSystem.Instance.SetGraphicRaycasterEnable(m_Canvas, true);
    }
    void Awake()
    {
        if (enabled)
        {
            GUIAnimSystem.Instance.m_AutoAnimation = false;
        }
    }
    public void newsd()
    {
        Invoke("startotherinfo", skiptime);
        music.Play();
        title.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        skip.MoveIn(GUIAnimSystem.eGUIMove.Self);
        Destroy(gameObject,skiptime+1);
    }
    public void startotherinfo()
    {
        Missioninfosimple.SetActive(true);
    }
    public void skipinfo()
    {
        CancelInvoke("startotherinfo");
    }
}
