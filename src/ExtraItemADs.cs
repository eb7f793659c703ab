/*
 * Shows in-mission popups. Windows are switched on and off directly, while notices run a coroutine
 * that shows them for noticeTime seconds and then hides them. The video rewards refill health or
 * ammo through the GP_manager on the same object, then show the matching notice.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The mission's popups (notices that show for a moment, windows that stay until closed) and the
/// rewards of the in-mission videos.
/// </summary>
public class ExtraItemADs : MonoBehaviour
{
    public GameObject EnjoyingWindow;
    public GameObject RateusWindow;
    public GameObject SuiciderNearby;
    public GameObject FreeGrenade;
    public GameObject MagazineFull;
    public GameObject ArmorPick;
    public GameObject HeadShot;
    public GameObject HealthFull;
    /// <summary>
    /// Seconds of real time each notice stays up.
    /// </summary>
    public float noticeTime = 2f;

    IEnumerator Notice(GameObject popup)
    {
        popup.SetActive(true);
        // Real time is used so a notice still hides while the game is paused with timeScale 0. A
        // second call while a notice is up does not extend it, because the first run hides it.
        yield return new WaitForSecondsRealtime(noticeTime);
        popup.SetActive(false);
    }

    public void EnjoyingWindwoAnimate_in()
    {
        EnjoyingWindow.SetActive(true);
    }

    public void EnjoyingWindwoAnimate_out()
    {
        EnjoyingWindow.SetActive(false);
    }

    public void RateusAnimate_out()
    {
        RateusWindow.SetActive(false);
    }

    public void ExtraTextShow_in()
    {
        StartCoroutine(Notice(SuiciderNearby));
    }

    public void FreeGrenade_in()
    {
        StartCoroutine(Notice(FreeGrenade));
    }

    public void Resetmagzine()
    {
        StartCoroutine(Notice(MagazineFull));
    }

    public void headshoot_in()
    {
        StartCoroutine(Notice(HeadShot));
    }

    public void healthfull_in()
    {
        StartCoroutine(Notice(HealthFull));
    }

    /// <summary>
    /// The armour notice, and the armour's 15 s run starts.
    /// </summary>
    public void armorPick_in()
    {
        StartCoroutine(Notice(ArmorPick));
        GetComponent<GP_manager>().StartArmor();
    }

    public void HealthAdsByVedioAds()
    {
        // Needs an active object named FPS Player with an FPSPlayer component.
        FPSPlayer player = GameObject.Find("FPS Player").GetComponent<FPSPlayer>();
        player.hitPoints = player.maximumHitPoints;
        GetComponent<GP_manager>().Health(player.hitPoints);
        healthfull_in();
    }

    public void BulletAdsByVedioAds()
    {
        GetComponent<GP_manager>().ResetBullet();
        Resetmagzine();
    }
}
