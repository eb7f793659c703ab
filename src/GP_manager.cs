/*
 * Runs the HUD and the match lifecycle of a shooter level. Start resets the per-level values in
 * the static PlayerPref class, tops up grenades, loads saved cash and counters into the HUD, and
 * reports first entries through the UnityCallSDK singleton. Update advances a static timer, which
 * counts up or, in extra-item missions, counts down from a minute budget and ends the match
 * through Timeover at zero. Kill reports pass through KillEnemy into saved statistics and
 * CheckMissionCompleteCondition, which schedules GameCompleted; the public GameOver, also invoked
 * by Timeover, shows the loss screen. Both end screens award cash and set Time.timeScale to 0, and
 * Replay, NextMission, Home and Resume set it back to 1 before loading or continuing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Expects an ExtraItemADs component on the same GameObject for the armor, headshot, rating and
/// refill animations, and gets it without a null check. Target, and the GP_animation found on the
/// object named GP_Manager, are both checked before use.
/// </summary>
public class GP_manager : MonoBehaviour
{
    /// <summary>
    /// Copied into PlayerPref.is_apply_chang during Start; nothing else in this class reads it.
    /// </summary>
    public bool is_apply_change;

    [Serializable]
    public class GP_MainC
    {
        public Text TxtCash;
        public Text TxtMedal;
        public Text TxtHealth;
        public Text TxtBulletLeft;
        public Text TxtTime;
        public Text TxtKill;
        public Text TxtAmmo;
        public Text TxtGarnade;
        public Text TxtArmor;
        public Image ImgArmor;
        public Image PowerBar;
        public GameObject crossHair1;
        public GameObject crossCentre;
        public GameObject Menu;
        public GameObject Pause;
        public GameObject Minimap;
        public GameObject FPSMenu;
        public GameObject GlowArmor;
        /// <summary>
        /// Health looks up this object's children named bar_simple and bar_glow by name, so both
        /// must exist under it.
        /// </summary>
        public GameObject powerbar;
        /// <summary>
        /// Active while the armor count is zero or below, set by ArmorAdsShow and again on every
        /// unpaused frame in Update.
        /// </summary>
        public GameObject ArmorAds;//入口关闭
        /// <summary>
        /// Active only while health is under 40, as set by Health.
        /// </summary>
        public GameObject healthanimation;
    }

    [Serializable]
    public class Zoom
    {
        public GameObject Zoomimage;
        public GameObject MainMenu;
        public GameObject Jump;
        public GameObject garnade;
        public GameObject Gun;
        public GameObject MoveInput;
        /// <summary>
        /// Start attaches a listener, so every change of this value rewrites PlayerPref.Fov through
        /// ValueChangeCheck. Zoom_in1 sets the value to 25, and the listener fires whenever that
        /// assignment changes it.
        /// </summary>
        public Slider ZoomSlider;

        /// <summary>
        /// Zoom_out puts this camera's field of view back to 90.
        /// </summary>
        public Camera WeaponCamera;
    }

    [Serializable]
    public class GP_GameComplete
    {
        public Text TxtCash;
        public Text TxtQuest;
        /// <summary>
        /// Each end screen picks its hint at random from the hints array.
        /// </summary>
        public Text Hint;//游戏结束的时候的随机提示     有关时机游戏
        public GameObject Gamecompleted;
    }

    [Serializable]
    public class GP_GamePause
    {
        public Text hint;
        /// <summary>
        /// Must have a child named Panel with children BOTTOM and BOTTOM_withoutnet, because both
        /// pause methods switch between them by name.
        /// </summary>
        public GameObject Pause;
        /// <summary>
        /// Paused by both end screens and both pause methods; musiconnoff decides whether Resume
        /// restarts it or continues it.
        /// </summary>
        public AudioSource music;

    }

    [Serializable]
    public class GP_GameOver
    {
        public GameObject GameOver;
        public Text Cash;//胜利面板的現金總數text
        public Text Quest;
        public Text Hint;
    }

    [Serializable]
    public class GP_MissionInfo
    {
        /// <summary>
        /// A count of minutes. Update multiplies it by 60 to get the countdown in seconds.
        /// </summary>
        public int TotalExtraItemTime;
        /// <summary>
        /// When true, the HUD clock counts down, and a win also needs at least TotalExtraItemPick
        /// extra tasks done.
        /// </summary>
        public bool IsExtraItemPick;
        public int TotalExtraItemPick;
    }

    public GP_MainC GPMain;
    public Zoom GPZoom;
    public GP_GameComplete GPGameCompleted;
    public GP_GamePause GPGamePause;
    public GP_GameOver GPGameOver;
    public GP_MissionInfo GPMissionInfo;

    private WeaponEffects WeaponEffectsComponent;

    /// <summary>
    /// Set in Start when the level-one entry counter is exactly 1. That holds from the first entry
    /// into mission 1 until the second, in any mission. GameCompleted, GameOver and BackLevel send
    /// the end event only when it is set.
    /// </summary>
    private bool storeHasStart;//是否已经发送关卡商城开始,结算时需要发送商城,根据商城是否需要发送一个开始标示

    void Start()
    {
        //每次开始关卡 可以商城的时候 都要重置为0  因为pp可能被修改了1
        PlayerPrefs.SetString("storeHasInputLevel", "0");

        // Tops up the stored grenade count to the NewGarnadeUplv30 target, which defaults to 1.
        Debug.Log("初始化 手雷数量");
        int realGarnade = PlayerPrefs.GetInt("TotalGarnade", 0);
        int totalGarnade = PlayerPrefs.GetInt("NewGarnadeUplv30", 1);
        // The loop runs target minus stored times and is skipped when the stored count already
        // meets the target. For example, a stored 0 and target 1 gives one pass. Each pass bumps
        // the static count and writes it back, and the later read of TotalGarnade takes the saved
        // result.
        for (int i = 0; i < totalGarnade - realGarnade; i++)
        {
            PlayerPref.TotalGrenade++;
            PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
        }
        AudioListener.volume = 1;
        // Walks from the main camera's CameraControl to its playerObj and then to that object's
        // FPSPlayer. If any link is missing, Start fails here before the HUD is filled.
        WeaponEffectsComponent = Camera.main.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>().WeaponEffectsComponent;
        // Must run before the HUD text is built, because it zeroes KillEnemy, which is read just
        // below for the kill counter.
        Resetvalues();
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        PlayerPref.is_apply_chang = is_apply_change;
        // Any slider move overwrites Fov and also clears the game-over and pause flags.
        GPZoom.ZoomSlider.onValueChanged.AddListener((value) =>
        {
            ValueChangeCheck();
        });
        GPMain.TxtKill.text = PlayerPref.KillEnemy + "/" + PlayerPref.TotalEnemy;
        // Starting one above the real count makes Ammo see a difference on its first call, so the
        // ammo text is drawn at least once.
        bulletLeft = PlayerPref.BulletLeft + 1;
        GPMain.TxtCash.text = PlayerPref.TotalDoller.ToString();
        GPMain.TxtMedal.text = PlayerPref.TotalMedal.ToString();
        CrossHairHide();
        // Saves this mission's enemy total under a key numbered by mission.
        PlayerPrefs.SetInt("Total Enemy In Mission " + PlayerPref.MissionNo, PlayerPref.TotalEnemy);
        // Reloads the grenade count after the top-up loop, so the static value matches what was
        // saved.
        PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
        PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
        GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString("00");
        GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");

        // Clears the armor-in-use flags left over from an earlier level and shows the armor ad
        // entry when no armor is owned.
        ArmorAdsShow();

        // Delayed by 0.1 seconds so the enemy cleanup runs after scene start-up, not inside this
        // Start.
        Invoke("StartRemoveEnemy", 0.1f);

        // The InputLevel flag per mission makes each first-entry event go out once per install.
        // Missions outside 1 to 5 set the flag but send nothing.
        if (PlayerPrefs.GetInt("InputLevel" + PlayerPref.MissionNo, 0) == 0)
        {
            PlayerPrefs.SetInt("InputLevel" + PlayerPref.MissionNo, 1);
            switch (PlayerPref.MissionNo)
            {
                case 1:
                    {
                        //send message to server  MissionNo  Level_1_input1
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_input1, string.Empty, string.Empty);
                        break;
                    }
                case 2:
                    {
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_input2, string.Empty, string.Empty);
                        break;
                    }
                case 3:
                    {
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_input3, string.Empty, string.Empty);
                        break;
                    }
                case 4:
                    {
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_input4, string.Empty, string.Empty);
                        break;
                    }
                case 5:
                    {
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_input5, string.Empty, string.Empty);
                        break;
                    }
                default:
                    break;
            }
        }

        //发送尝试第一关不同次数的
        if (PlayerPref.MissionNo == 1)
        {
            // Counts every entry into mission 1. LevelDefault and the mission-1 branch of
            // GameCompleted turn this count into try-count events.
            PlayerPrefs.SetInt("HasInputLevelOneTimes", PlayerPrefs.GetInt("HasInputLevelOneTimes", 0) + 1);
        }

        // Exactly 1 means the start event is paired with a later end event in GameCompleted,
        // GameOver or BackLevel.
        if (PlayerPrefs.GetInt("HasInputLevelOneTimes", 0) == 1)
        {
            this.storeHasStart = true;
            Singleton<UnityCallSDK>.Instance.SendSelfProgress(SendID.Level_3_TimeStart, string.Empty);
        }
    }

    /// <summary>
    /// 复活后  开始清除 记录里 死了的敌人
    /// </summary>
    void StartRemoveEnemy()
    {
        // A normal start empties the list of dead enemy names, so a later relive only replays
        // deaths from its own attempt.
        if (!Singleton<UnityCallSDK>.Instance.isReliveStartGame)
        {
            //不是复活就  情况缓存
            Singleton<UnityCallSDK>.Instance.deadEnemy.Clear();

        }
        else
        {
            for (int i = 0; i < Singleton<UnityCallSDK>.Instance.deadEnemy.Count; i++)
            {
                // Enemies are looked up by their GameObject names, so each stored name must still
                // match a scene object, or the next line fails on a null reference.
                GameObject player = GameObject.Find("FPS Camera");
                GameObject go = GameObject.Find(Singleton<UnityCallSDK>.Instance.deadEnemy[i]);

                // Damage of 1000 is applied before Destroy, so the enemy's own death handling runs
                // for each enemy killed in the earlier attempt.
                go.GetComponent<CharacterDamage>().ApplyDamage(1000, Vector3.one, Vector3.one, player.transform, true, false, null);
                GameObject.Destroy(go);
            }

            //自身复活
            GameObject fpsPlayerGO = GameObject.Find("FPS Player");
            // Scene build index 2 moves the respawn 5 units along world forward from the saved
            // death position; other scenes use the death position unchanged.
            float playerOffset = (SceneManager.GetActiveScene().buildIndex == 2 ? 5 : 0);
            fpsPlayerGO.transform.position = Singleton<UnityCallSDK>.Instance.deadPos + Vector3.forward * playerOffset;
            // Cleared so that the next load starts normally, unless the SDK sets the flag again.
            Singleton<UnityCallSDK>.Instance.isReliveStartGame = false;

            // Ends the god mode that follows a relive 7 seconds later.
            Invoke("CancleGodMode", 7);

        }

    }


    /// <summary>
    /// 不知道为什么7秒无敌过了就 不能死亡了 加个方法 暂时这样
    /// </summary>
    void CancleGodMode()
    {
        // Only clears the SDK flag; nothing here turns it on.
        Singleton<UnityCallSDK>.Instance.isGodMode = false;
    }

    /// <summary>
    /// 关卡参数初始化
    /// </summary>
    void Resetvalues()
    {
        // The timer is static, so it keeps its value across scene loads. Zeroing it here starts
        // each level's clock fresh.
        timer = 0;
        PlayerPref.DefuseBombTime = GPMissionInfo.TotalExtraItemTime;
        PlayerPref.isExtraItemPick = GPMissionInfo.IsExtraItemPick;
        PlayerPref.ExtraTask_achivement = 0;
        PlayerPref.TotalExtraTask = GPMissionInfo.TotalExtraItemPick;
        // The starting Fov of 15 lasts until the zoom slider first changes.
        PlayerPref.Fov = 15;
        PlayerPref.Health = 100;
        PlayerPref.KillEnemy = 0;
        PlayerPref.IsGameOver = false;
        PlayerPref.IsGamePause = false;
        PlayerPref.isMinesTextShow = false;
        PlayerPref.isGarnadeThrough = false;
    }

    public void ValueChangeCheck()
    {
        // The cast drops the fraction: a slider value of 24.7 gives an Fov of 24.
        PlayerPref.Fov = (int)GPZoom.ZoomSlider.value;
        PlayerPref.IsGameOver = false;
        PlayerPref.IsGamePause = false;
    }

    /// <summary>
    /// Shared static clock in seconds. It stops while the game is paused or over, and saveTotalTime
    /// adds it to the saved total and then clears it.
    /// </summary>
    public static float timer = 0;
    float minutes;
    float seconds;
    /// <summary>
    /// Last bullet count drawn by Ammo, used to skip text updates when nothing changed.
    /// </summary>
    private int bulletLeft;
    public AllMissionInfo info;
    /// <summary>
    /// The hint picks call Random.Range(0, hints.Length), so the array needs at least one entry or
    /// the index is out of range.
    /// </summary>
    public string[] hints;
    [Header("菜单跟暂停UI界面")]
    public GameObject _myMenuObj, _myPauseObj;
    [Header("双倍奖励UI")]
    public GameObject panel_doubleReward;
    [Header("复活UI")]
    public GameObject panel_Relive;
    [Header("加血点UI")]
    public GameObject panel_AddBlood;
    [Header("畅玩礼包UI")]
    public GameObject panel_Changwan;
    /// <summary>
    /// Seconds left on the countdown, recomputed every frame from the timer.
    /// </summary>
    float timeLeft;
    // Update is called once per frame
    void Update()
    {

        // Returning early also freezes the clock, so pause and end screens stop the timer.
        if (PlayerPref.IsGameOver || PlayerPref.IsGamePause)
        {
            return;
        }

        timer += Time.deltaTime;
        if (PlayerPref.isExtraItemPick)
        {
            // Budget minutes times 60 minus elapsed seconds. With a budget of 2 and a timer of
            // 30.4, this gives 89.6 seconds, shown as 1:29.
            timeLeft = 60 * PlayerPref.DefuseBombTime - timer;
            // With the upper bound equal to the value, the clamp only raises negative results to
            // 0.
            timeLeft = Mathf.Clamp(timeLeft, 0, timeLeft);
            minutes = Mathf.Floor(timeLeft / 60);
            seconds = Mathf.Floor(timeLeft % 60);
            if (timeLeft <= 10)
            {
                GPMain.TxtTime.color = Color.red;
            }
            // This stays true on every later frame until GameOver sets IsGameOver, one second
            // after Timeover, so Timeover runs only while no GameOver is pending.
            if (timeLeft <= 0 && !IsInvoking("GameOver"))
            {
                Timeover(Camera.main.transform.position);
            }

        }
        else
        {
            // Counting up, 125.8 seconds gives minutes 2 and seconds 5.
            minutes = Mathf.Floor(timer / 60);
            seconds = Mathf.Floor(timer % 60);
        }

        // The seconds are padded to two digits, so 2 and 5 show as 2:05.
        GPMain.TxtTime.text = string.Format("{0:0}:{1:00}", minutes, seconds);

        if (Input.GetKeyUp(KeyCode.Escape))
        {
        }
        // 更新的值变了的话
        Reset();

        // Recomputed every unpaused frame, so the ad entry follows the armor count as it changes.
        if (PlayerPref.TotalArmor <= 0)
        {
            GPMain.ArmorAds.SetActive(true);
        }
        else
        {
            GPMain.ArmorAds.SetActive(false);
        }

    }

    public void Timeover(Vector3 point)
    {
        // Damage of 200 on the player, then a zeroed health bar and an explosion at the given
        // point; the loss screen follows 1 second later.
        GameObject.Find("FPS Player").GetComponent<FPSPlayer>().ApplyDamage(200, null, false);
        Health(0);
        WeaponEffectsComponent.ExplosionEffect(point);
        Invoke("GameOver", 1.0f);
    }

    /// <summary>
    /// 炸弹人 bomber
    /// </summary>
    /// <param name="point"></param>
    public void NotDeath(Vector3 point)
    {
        Debug.Log("炸弹人的伤害");
        // Applies a fixed 75 damage and an explosion, but unlike Timeover it schedules no
        // GameOver.
        GameObject.Find("FPS Player").GetComponent<FPSPlayer>().ApplyDamage(75, null, false);
        WeaponEffectsComponent.ExplosionEffect(point);
    }

    public void Health(float health)
    {
        // The stored health is clamped to 0–100 and truncated: 39.6 is stored as 39.
        PlayerPref.Health = (int)Mathf.Clamp(health, 0, 100);

        // The threshold test rounds first, so 39.6 rounds to 40 and keeps the plain bar, while the
        // fill uses the truncated 39.
        if (Mathf.Clamp(Mathf.Round(health), 0, 100) >= 40)
        {
            GPMain.powerbar.transform.FindChild("bar_simple").gameObject.SetActive(true);
            GPMain.powerbar.transform.FindChild("bar_glow").gameObject.SetActive(false);
            GPMain.healthanimation.SetActive(false);
        }
        else
        {
            GPMain.healthanimation.SetActive(true);
            GPMain.powerbar.transform.FindChild("bar_simple").gameObject.SetActive(false);
            GPMain.powerbar.transform.FindChild("bar_glow").gameObject.SetActive(true);
        }

        // Both bars get the same fill, as health divided by 100, whichever of them is visible.
        GPMain.powerbar.transform.FindChild("bar_simple").GetComponent<Image>().fillAmount = PlayerPref.Health * 0.01f;
        GPMain.powerbar.transform.FindChild("bar_glow").GetComponent<Image>().fillAmount = PlayerPref.Health * 0.01f;

    }

    public void usegarnade()
    {
        // Reads the saved count rather than the static one, so both agree after the decrement.
        PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
        PlayerPref.TotalGrenade--;
        // The clamp keeps the count at 0 or above: a stored 0 becomes -1 and is then clamped back
        // to 0.
        PlayerPref.TotalGrenade = Mathf.Clamp(PlayerPref.TotalGrenade, 0, PlayerPref.TotalGrenade);
        PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
        GPMain.TxtGarnade.text = Mathf.Clamp(PlayerPref.TotalGrenade, 0, PlayerPref.TotalGrenade) + "";
    }

    public void usearmor()
    {
        PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
        // Armor can only be spent while none is active and at least one is owned, so repeated taps
        // during use consume nothing.
        if (!PlayerPref.IsPickArmor && PlayerPref.TotalArmor >= 1)
        {
            PlayerPref.TotalArmor--;
            PlayerPref.TotalArmor = Mathf.Clamp(PlayerPref.TotalArmor, 0, PlayerPref.TotalArmor);
            PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);

            GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");
            // The armor gauge starts full; StartArmor then drains it through UpdateArmor.
            GPMain.ImgArmor.fillAmount = 1;
            PlayerPref.IsPickArmor = true;
            GPMain.GlowArmor.SetActive(true);
            gameObject.GetComponent<ExtraItemADs>().armorPick_in();
        }

    }
    public void ArmorAdsShow()
    {
        // Also resets both armor-in-use flags, so armorend and Start use this method to end any
        // active armor.
        PlayerPref.IsPickArmor = false;
        PlayerPref.IsStartArmor = false;
        if (PlayerPref.TotalArmor <= 0)
        {
            GPMain.ArmorAds.SetActive(true);
        }
        else
        {
            GPMain.ArmorAds.SetActive(false);

        }
    }

    float armortime = 1;
    public void StartArmor()
    {
        // The stored upgrade level is overwritten with 3 before it is read, so the drain always
        // lasts 3 × 5 = 15 seconds.
        PlayerPrefs.SetInt("upgradearmor", 3);
        float timing = PlayerPrefs.GetInt("upgradearmor") * 5; //Time in seconds you want complete iTween with one loop.
        armortime = 1f;
        // iTween sends values from 1 down to 0 to UpdateArmor during the tween and calls armorend
        // by name when it finishes.
        iTween.ValueTo(gameObject, iTween.Hash("from", armortime, "to", 0f, "time", timing,
                                               "onupdate", "UpdateArmor", "oncomplete", "armorend"));

    }

    void UpdateArmor(float newvalue)
    {
        // Receives each tweened value from StartArmor; the range 1 to 0 maps directly onto the
        // image fill.
        GPMain.ImgArmor.fillAmount = newvalue;
    }

    void armorend()
    {
        // Clears the same flags that usearmor and StartArmor rely on, so armor can be used again.
        PlayerPref.IsPickArmor = false;
        PlayerPref.IsStartArmor = false;
        GPMain.GlowArmor.SetActive(false);
        ArmorAdsShow();
    }

    public void Ammo()
    {
        // 变了才更新
        if (bulletLeft != PlayerPref.BulletLeft)
        {
            // The cached count changes only here, so the text is rebuilt only when the bullet
            // count has moved.
            bulletLeft = PlayerPref.BulletLeft;
            GPMain.TxtAmmo.text = PlayerPref.BulletLeft + "/" + PlayerPref.Ammo;
        }
    }

    public void KillEnemy()
    {
        // Refreshes the kill counter first, then updates the saved statistics, then checks for a
        // win.
        GPMain.TxtKill.text = PlayerPref.KillEnemy + "/" + PlayerPref.TotalEnemy; // 左下角 杀人
        saveTotalEnemiesInMission();
        SaveTotalEnemiesKillInAllMission();
        SaveTotalEnemiesKillByWeapon();
        CheckMissionCompleteCondition();
        // Target is optional; if present, it is told about each kill so it can check its area.
        if (gameObject.GetComponent<Target>())
        {
            gameObject.GetComponent<Target>().checkClearArea();
        }
    }

    public void CheckMissionCompleteCondition()
    {
        // Only the kill count starts the check. Extra-item missions also need enough extra tasks
        // before the win is scheduled.
        if (PlayerPref.KillEnemy >= PlayerPref.TotalEnemy)
        {
            if (GPMissionInfo.IsExtraItemPick)
            {
                if (PlayerPref.ExtraTask_achivement >= GPMissionInfo.TotalExtraItemPick)
                {

                    // The GP_animation lookup goes through the object named GP_Manager rather than
                    // this component's own GameObject.
                    if (GameObject.Find("GP_Manager").GetComponent<GP_animation>())
                    {
                        GameObject.Find("GP_Manager").GetComponent<GP_animation>().ExtraTaskCompleteHide();
                    }

                    //Come here when the mission timer is enabled and mission is complete
                    ratesusandlevelcompletesave();
                    // The win screen appears 2 seconds later, and TimeControll stops time 1 second
                    // after that.
                    Invoke("GameCompleted", 2.0f);
                    Debug.Log("(allkill = " + PlayerPref.KillEnemy);
                    Invoke("TimeControll", 3);

                }
                // With all enemies killed but no extra task done, this shows the task text to
                // prompt the player instead of finishing.
                if (PlayerPref.ExtraTask_achivement == 0)
                {
                    if (GameObject.Find("GP_Manager").GetComponent<GP_animation>())
                    {
                        GameObject.Find("GP_Manager").GetComponent<GP_animation>().TargetTaskTextShow();
                    }
                }

            }
            else
            {
                //Come here when mission Timer is not enabled in the game and mission is complete.
                ratesusandlevelcompletesave();
                // Same schedule as the extra-item branch: the win screen after 2 seconds and a
                // time stop after 3.
                Invoke("GameCompleted", 2.0f);
                Invoke("TimeControll", 3);

            }
        }
    }
    void ratesusandlevelcompletesave()
    {
        //有网且未评价过  弹出评价窗口
        Debug.Log("RAte us window enter");
        // The rating window is only offered with a network connection and only until RateUs stores
        // IsRate as 1.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
        }
        else
        {
            Debug.Log("Net Available");
            if (PlayerPrefs.GetInt("IsRate") == 0)
            {
                Debug.Log("Rateus Available");
                StartCoroutine(EnjoyingWindow_in());
            }
        }

        //记录可玩最远关卡
        int totalunlocklevel = PlayerPrefs.GetInt("Total_unlock_levels");
        // Raises the furthest playable level to the next mission and never lowers it; clearing
        // mission 3 with 3 stored saves 4.
        if (totalunlocklevel <= PlayerPref.MissionNo)
        {
            PlayerPrefs.SetInt("Total_unlock_levels", PlayerPref.MissionNo + 1);
        }

        // Mission 5 pins the saved value at 5, even if a higher value was stored before.
        if (PlayerPref.MissionNo == 5)
        {
            PlayerPrefs.SetInt("Total_unlock_levels", 5);
        }
    }

    void TimeControll()
    {
        // Freezes the game after the win screen, which has already set the time scale to 0 itself.
        Time.timeScale = 0;
    }

    public void saveTotalEnemiesInMission()
    {
        // Keeps the highest kill count reached in each mission, not the latest.
        if (PlayerPref.KillEnemy > PlayerPrefs.GetInt("Total Enemies Kill In Mission" + PlayerPref.MissionNo))
        {
            PlayerPrefs.SetInt("Total Enemies Kill In Mission" + PlayerPref.MissionNo, PlayerPref.KillEnemy);
        }
    }

    public void SaveTotalEnemiesKillInAllMission()
    {
        // Lifetime kill counter; it goes up by one per call, whatever the mission.
        int allmissionkill = PlayerPrefs.GetInt("Total Enemies Kills In All Missions");
        allmissionkill = allmissionkill + 1;
        PlayerPrefs.SetInt("Total Enemies Kills In All Missions", allmissionkill);
    }

    public void SaveTotalEnemiesKillByWeapon()
    {
        // One counter per weapon, keyed by the current weapon name.
        int totalweaponkill = PlayerPrefs.GetInt("Total Enemies Kills By Weapon " + PlayerPref.CurrentWeaponName);
        totalweaponkill = totalweaponkill + 1;
        PlayerPrefs.SetInt("Total Enemies Kills By Weapon " + PlayerPref.CurrentWeaponName, totalweaponkill);
    }

    public void SaveTotalHeadShoot(string shottype)
    {
        // The key is built from the shot type, so each type has its own lifetime counter. Only
        // "HeadShot" also plays the headshot animation.
        int total_headshot = PlayerPrefs.GetInt("Total " + shottype);
        total_headshot = total_headshot + 1;
        if (shottype == "HeadShot")
        {
            gameObject.GetComponent<ExtraItemADs>().headshoot_in();
        }
        PlayerPrefs.SetInt("Total " + shottype, total_headshot);
    }

    /// <summary>
    /// Adds this match's timer to the saved lifetime total, once: the timer is then cleared, so
    /// Home after GameCompleted adds nothing more. It must run before the next load.
    /// </summary>
    public void saveTotalTime()
    {
        PlayerPref.TotalTimePlayed = PlayerPrefs.GetFloat("Total Time Played");
        PlayerPref.TotalTimePlayed = PlayerPref.TotalTimePlayed + timer;
        PlayerPrefs.SetFloat("Total Time Played", PlayerPref.TotalTimePlayed);
        timer = 0;
    }

    public void GameCompleted()
    {
        Debug.Log("游戏结束");

        // The coroutine waits in real time, so it still fires after the time scale is set to 0
        // further down.
        StartCoroutine(showGameoverADs());

        // Silences all audio for the end screen; Resume or a new level sets volume back to 1.
        AudioListener.volume = 0;
        GPGamePause.music.Pause();
        PlayerPref.IsGameOver = true;
        // Banks the match time before the screen is shown; after that the timer is zero, so Home
        // adds nothing.
        saveTotalTime();

        GPGameCompleted.Gamecompleted.SetActive(true);
        GPMain.Menu.SetActive(false);
        GPMain.Minimap.SetActive(false);
        GPMain.FPSMenu.SetActive(false);


        GPGameCompleted.Hint.text = hints[UnityEngine.Random.Range(0, hints.Length)];
        GPGameCompleted.TxtQuest.text = PlayerPref.TotalQuest.ToString();
        // The win reward is 100 plus 35 per kill: 10 kills add 450 to the saved cash.
        PlayerPref.TotalDoller = PlayerPref.TotalDoller + 100 + PlayerPref.KillEnemy * 35;
        GPGameCompleted.TxtCash.text = "+" + (100 + PlayerPref.KillEnemy * 35);
        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);

        //双倍金币
        string data = UnityCallSDK.U3dCallSDKReturnString(ADsID.DoubleRewardADs)[0];
        // The double-reward panel is shown only when the first SDK string is "1" or "3".
        panel_doubleReward.SetActive(data == "1" || data == "3");

        //当胜利显示时，发送数据至服务器 发送Ending1
        SendDataOpenEndReward();


        // Stops gameplay while the win screen is open; NextMission, Replay and Home set it back to
        // 1.
        Time.timeScale = 0;
        //通关才有的数据
        if (PlayerPrefs.GetInt("PassLevel" + PlayerPref.MissionNo, 0) == 0)
        {
            // The PassLevel flag makes each mission's pass event go out once per install.
            PlayerPrefs.SetInt("PassLevel" + PlayerPref.MissionNo, 1);
            switch (PlayerPref.MissionNo)
            {
                case 1:
                    {
                        //send message to server  MissionNo  Level_1_pass1
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_pass1, string.Empty, string.Empty);

                        //关卡开始进入可是获取尝试次数
                        int times = PlayerPrefs.GetInt("HasInputLevelOneTimes", 0);
                        // The mission-1 pass is bucketed by entry count: 1, 2, 3, or anything
                        // above 3. A count of 0 only logs an error.
                        if (times == 0)
                        {
                            Debug.LogError("首次通关时 获取当前次数出错");
                        }
                        else if (times == 1)
                        {
                            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_2_Try1, string.Empty, string.Empty);
                        }
                        else if (times == 2)
                        {
                            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_2_Try2, string.Empty, string.Empty);
                        }
                        else if (times == 3)
                        {
                            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_2_Try3, string.Empty, string.Empty);
                        }
                        else
                        {
                            //大于3次
                            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_2_Try4, string.Empty, string.Empty);
                        }
                        break;
                    }
                case 2:
                    {
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_pass2, string.Empty, string.Empty);
                        break;
                    }
                case 3:
                    {
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_pass3, string.Empty, string.Empty);
                        break;
                    }
                case 4:
                    {
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_pass4, string.Empty, string.Empty);
                        break;
                    }
                case 5:
                    {
                        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_1_pass5, string.Empty, string.Empty);
                        break;
                    }
                default:
                    break;
            }
        }

        //关卡结束
        if (storeHasStart)
        {
            // Sent only when Start sent the matching start event.
            Singleton<UnityCallSDK>.Instance.SendSelfProgress(SendID.Level_3_TimeEnd, string.Empty);
        }

    }

    void SendDataOpenEndReward()
    {
        //首次数据发送统计
        if (PlayerPrefs.GetInt(SendID.Other_1_ending_num, 0) == 0)
        {
            // The flag limits the first-ending event to once per install, while the ending-time
            // event below goes out on every win.
            PlayerPrefs.SetInt(SendID.Other_1_ending_num, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Other_1_ending_num, string.Empty, string.Empty);
        }
        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Other_1_ending_time, string.Empty, string.Empty);
    }

    public void ShowADS()
    {
    }

    public void Reset()
    {
        // Called every unpaused frame from Update, so values changed elsewhere in PlayerPref show
        // up on the HUD.
        GPMain.TxtCash.text = PlayerPref.TotalDoller.ToString();
        GPMain.TxtMedal.text = PlayerPref.TotalMedal.ToString();
        GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString("00");
        GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");
    }

    public void CrossHairColer_red()
    {
        if (GPMain.crossHair1.GetComponent<Image>().color != Color.red)
        {
            GPMain.crossHair1.GetComponent<Image>().color = Color.red;
        }
        GPMain.crossHair1.GetComponent<Image>().color = Color.red;
    }
    public void CrossHairColer_white()
    {
        GPMain.crossHair1.GetComponent<Image>().color = Color.white;
        if (GPMain.crossHair1.GetComponent<Image>().color != Color.white)
        {
            GPMain.crossHair1.GetComponent<Image>().color = Color.white;
        }
    }

    public void CrossHairHide()
    {
        // Hiding deactivates the whole crosshair object; the zoom methods toggle only its Image
        // component.
        GPMain.crossHair1.SetActive(false);
    }
    public void CrossHairShow()
    {
        GPMain.crossHair1.SetActive(true);
    }

    public void Zoom_in1()
    {

        // Hides the on-screen controls and the crosshair while scoped; Zoom_out restores them in
        // the same set.
        GPZoom.MainMenu.SetActive(false);
        GPZoom.Jump.SetActive(false);
        GPZoom.garnade.SetActive(false);
        GPZoom.Gun.SetActive(false);
        GPZoom.MoveInput.SetActive(false);
        // Setting the slider to 25 fires its listener when the value changes, and Fov is then set
        // directly as well.
        GPZoom.ZoomSlider.value = 25;
        PlayerPref.Fov = (int)GPZoom.ZoomSlider.value;
        GPMain.crossHair1.GetComponent<Image>().enabled = false;
        GPMain.crossCentre.GetComponent<Image>().enabled = false;
        CrossHairHide();
        PlayerPref.IsZoom = true;

        // The gun moves to layer 22 after 0.25 seconds, and only then is the scope image shown.
        StartCoroutine(SetLayerOnAll(22, 0.25f));

    }
    public void Zoom_out()
    {
        // Clearing the zoom flag first and hiding the scope image straight away returns the view
        // before the gun's layer changes back.
        PlayerPref.IsZoom = false;


        GPZoom.Zoomimage.SetActive(false);
        GPZoom.MainMenu.SetActive(true);
        GPZoom.Jump.SetActive(true);
        GPZoom.garnade.SetActive(true);
        GPZoom.Gun.SetActive(true);
        GPZoom.MoveInput.SetActive(true);
        GPZoom.WeaponCamera.fieldOfView = 90;

        GPMain.crossHair1.GetComponent<Image>().enabled = true;
        GPMain.crossCentre.GetComponent<Image>().enabled = true;
        CrossHairHide();

        // Layer 8 is applied with no delay, and the scope image is left hidden.
        StartCoroutine(SetLayerOnAll(8, 0));
    }

    IEnumerator SetLayerOnAll(int layer, float delay)
    {

        // The delay counts in scaled time, so it stalls while the time scale is 0.
        yield return new WaitForSeconds(delay);
        GameObject obj = PlayerPref.CurrentGun;

        CrossHairHide();
        obj.layer = layer;
        // The lookup includes inactive children and the root, so every part of the gun gets the
        // new layer.
        foreach (Transform child in obj.GetComponentsInChildren<Transform>(true))
            child.gameObject.layer = layer;

        // Only the zoom-in layer shows the scope overlay.
        if (layer == 22)
        {
            GPZoom.Zoomimage.SetActive(true);
        }
    }

    public void Amo(int amo, int bulletleft)
    {
        // Writes the bullets left before the total: 12 and 30 show as 12/30.
        GPMain.TxtBulletLeft.text = bulletleft + "/" + amo;
    }

    public void Replay()
    {
        Debug.Log("重新开始");

        // The time scale has to go back to 1 before reloading, because it carries across scene
        // loads.
        Time.timeScale = 1;
        // Reloads the current scene by name, so Start resets the level state again.
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void Resume()
    {
        AudioListener.volume = 1;

        // Restarts or continues the music according to the saved music setting before the time
        // scale comes back.
        musiconnoff();
        Time.timeScale = 1;
        PlayerPref.IsGamePause = false;
        Debug.Log("继续游戏");
    }

    public void NextMission()
    {
        Debug.Log("下一关");

        // The win screen froze time, and timeScale carries across scene loads.
        Time.timeScale = 1;

        // The next mission's number is also its build index and, minus one, its index into the
        // AllMissionInfo arrays: leaving mission 2 loads scene 3 and reads index 2.
        int newlevelno = PlayerPref.MissionNo + 1;
        // The Max keeps a higher unlock already saved instead of lowering it.
        PlayerPrefs.SetInt("Total_unlock_levels", Mathf.Max(PlayerPrefs.GetInt("Total_unlock_levels"), PlayerPref.MissionNo + 1));
        PlayerPref.IsComeFromMenu = true;


        // Needs an object named AllMissionInfo in the current scene; its arrays must have an entry
        // for the next mission.
        info = GameObject.Find("AllMissionInfo").GetComponent<AllMissionInfo>();
        PlayerPref.LevelNo = newlevelno;
        PlayerPref.MissionNo = newlevelno;
        PlayerPref.MissionTask = info.MissionTask[newlevelno - 1];
        PlayerPref.MissionName = info.MissionName[newlevelno - 1];
        PlayerPref.TotalEnemy = info.TotalKillInMission[newlevelno - 1];
        Debug.Log("Totalkillenmies==  " + PlayerPref.TotalEnemy);
        Application.LoadLevel(newlevelno);

        PlayerPref.IsComeFromMenu = true;
    }

    public void Home()
    {
        Debug.Log("点击了 home");

        Time.timeScale = 1;

        // Banks the match time before leaving; after a win this adds nothing, since GameCompleted
        // already cleared the timer.
        saveTotalTime();
        Debug.Log("点击了>>>>>>>>>>>>>>> home");

        // Loads build index 0 directly, which is also where the shop flow returns.
        SceneManager.LoadScene(0);
    }

    private void MyLoadSceneFinish(Scene scene, LoadSceneMode mode)
    {
        //loadLevel 还会触发pause暂停,导致回到主页后商场监看商城已经打开 继而 主界面的开始按钮 始终无效
        Singleton<UnityCallSDK>.Instance.Move2Shop();
        // Removes itself after one call, so the shop opens only after the load that
        // PlaySceneShopButton started.
        SceneManager.sceneLoaded -= MyLoadSceneFinish;
    }

    public void MyPause()
    {
        // Unlike Pause, this swaps the menu and pause objects itself and asks the SDK for no ads.
        _myMenuObj.SetActive(false);
        _myPauseObj.SetActive(true);
        AudioListener.volume = 0;
        GPGamePause.music.Pause();
        GPGamePause.hint.text = hints[UnityEngine.Random.Range(0, hints.Length)];
        PlayerPref.IsGamePause = true;

        // Both bottom bars are hidden first, then exactly one is shown, depending on whether the
        // network is reachable.
        GameObject pausePanel = GPGamePause.Pause.transform.FindChild("Panel").gameObject;
        pausePanel.transform.FindChild("BOTTOM").gameObject.SetActive(false);
        pausePanel.transform.FindChild("BOTTOM_withoutnet").gameObject.SetActive(false);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            pausePanel.transform.FindChild("BOTTOM_withoutnet").gameObject.SetActive(true);
        }
        else
        {
            pausePanel.transform.FindChild("BOTTOM").gameObject.SetActive(true);
        }
        // The time scale is set to 0 last; Resume sets it back to 1.
        Time.timeScale = 0;
    }

    public void Pause()
    {
        Debug.Log("暂停");
        //显示ads
        Singleton<UnityCallSDK>.Instance.OnPauseADs();

        // Does the same as MyPause apart from the SDK ad call above, and leaves the menu objects
        // to whatever the caller shows.
        AudioListener.volume = 0;
        GPGamePause.music.Pause();
        GPGamePause.hint.text = hints[UnityEngine.Random.Range(0, hints.Length)];
        PlayerPref.IsGamePause = true;

        GameObject pausePanel = GPGamePause.Pause.transform.FindChild("Panel").gameObject;
        pausePanel.transform.FindChild("BOTTOM").gameObject.SetActive(false);
        pausePanel.transform.FindChild("BOTTOM_withoutnet").gameObject.SetActive(false);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            pausePanel.transform.FindChild("BOTTOM_withoutnet").gameObject.SetActive(true);
        }
        else
        {
            pausePanel.transform.FindChild("BOTTOM").gameObject.SetActive(true);
        }
        Time.timeScale = 0;
    }

    IEnumerator showGameoverADs()
    {
        // Waits in real time because the win screen has already set the time scale to 0.
        yield return new WaitForSecondsRealtime(1);

        ShowADS();
    }
    public void setting()
    {
        // Stops time while settings are open; unsetting sets it back to 1.
        Time.timeScale = 0;
    }
    public void unsetting()
    {
        Time.timeScale = 1;
    }
    public void GameOver()
    {
        Debug.Log("游戏失败");

        //记录死亡坐标  方便第二次复活复用
        GameObject go = GameObject.Find("FPS Player");
        // Saves the death position so a relive can put the player back there, as StartRemoveEnemy
        // does.
        Singleton<UnityCallSDK>.Instance.deadPos = go.transform.position;
        AudioListener.volume = 0;

        // Enables the colour-correction effect on the main camera for the loss screen; the camera
        // needs a ColorCorrectionCurves component.
        Camera.main.transform.GetComponent<ColorCorrectionCurves>().enabled = true;
        GPGamePause.music.Pause();
        PlayerPref.IsGameOver = true;
        GPMain.Menu.SetActive(false);
        GPMain.Minimap.SetActive(false);
        GPMain.FPSMenu.SetActive(false);
        GPGameOver.GameOver.SetActive(true);

        GPGameOver.Hint.text = hints[UnityEngine.Random.Range(0, hints.Length)];
        GPGameOver.Quest.text = PlayerPref.TotalQuest.ToString();
        // The loss reward is 200 plus 2 per kill: 10 kills add 220 to the saved cash.
        PlayerPref.TotalDoller = PlayerPref.TotalDoller + 200 + PlayerPref.KillEnemy * 2;
        GPGameOver.Cash.text = "+" + (200 + PlayerPref.KillEnemy * 2);
        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);

        // The second SDK query is made only when the first returns "0". The relive panel is shown
        // whenever the final string is anything other than "0".
        string data = UnityCallSDK.U3dCallSDKReturnString(ADsID.ReliveRewardBlack)[0];
        if (data == "0")
        {
            //黑名单无概率 为0  
            data = UnityCallSDK.U3dCallSDKReturnString(ADsID.ReliveRewardADs)[0];
        }
        panel_Relive.SetActive(data != "0");

        Time.timeScale = 0;

        // Mission 1 losses feed the try-count statistics in LevelDefault.
        if (PlayerPref.MissionNo == 1)
        {
            LevelDefault();
        }

        if (storeHasStart)
        {
            Singleton<UnityCallSDK>.Instance.SendSelfProgress(SendID.Level_3_TimeEnd, string.Empty);
        }
    }

    public void healthTextanimate()
    {
        gameObject.GetComponent<ExtraItemADs>().healthfull_in();

    }

    public void magzinefullanimation()
    {
        gameObject.GetComponent<ExtraItemADs>().Resetmagzine();

    }

    public void musiconnoff()
    {
        // A setting of 1 restarts the music with Play. Any other value continues it from the
        // paused point with UnPause.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            GPGamePause.music.Play();
        }
        else
        {
            GPGamePause.music.UnPause();
        }
    }

    IEnumerator EnjoyingWindow_in()
    {
        yield return new WaitForSecondsRealtime(2.7f);
        gameObject.GetComponent<ExtraItemADs>().EnjoyingWindwoAnimate_in();
    }

    public void EnjoyingWindow_out()
    {
        gameObject.GetComponent<ExtraItemADs>().EnjoyingWindwoAnimate_out();
    }

    public void RateUs(string url)
    {
        // Stores IsRate as 1 so that later wins no longer open the rating window, then opens the
        // store page built from the bundle identifier.
        PlayerPrefs.SetInt("IsRate", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
        gameObject.GetComponent<ExtraItemADs>().RateusAnimate_out();
    }

    public void PlaySceneShopButton()
    {
        Debug.Log("胜利后点击商城 打开loading");
        //从战斗界面打开商城 opeloading  然后 进入 并关闭loading
        Singleton<UnityCallSDK>.Instance.OpenLoading();
        // The callback hides the loading screen, subscribes the one-shot scene handler, and goes
        // Home, which sets the time scale back to 1 and banks the match time.
        Singleton<UnityCallSDK>.Instance.Loading(() =>
        {
            Debug.Log("loading后进入商城");

            Singleton<UnityCallSDK>.Instance.HideLoading();
            SceneManager.sceneLoaded += MyLoadSceneFinish;
            Home();
        });
    }

    private float resetBulltTime;//复活后 点击屏幕 按钮换弹夹，控制0.3秒触发一次
    public void ResetBullet()
    {
        // Ignores calls within 0.3 seconds of the last accepted one, measured in real time, so
        // this works while the time scale is 0.
        if (Time.realtimeSinceStartup - resetBulltTime <= 0.3f)
        {
            return;
        }

        resetBulltTime = Time.realtimeSinceStartup;

        Debug.Log("执行了换单");
        // The reload coroutine runs on the SDK singleton rather than on this component.
        Singleton<UnityCallSDK>.Instance.StartCoroutine(PlayerPref.CurrentGun.GetComponent<WeaponBehavior>().Reload());
    }

    /// <summary>
    /// 假数据：统计第一关没过的次数
    /// </summary>
    private void LevelDefault()
    {
        //先判断是第几局     再判断 if(playerpreff pass == 0)  然后 才发  否则不发
        if (PlayerPrefs.GetInt("PassLevel1", 0) != 0)
        {
            // Only reports while level 1 has never been passed; after the first pass these events
            // stop.
            return;
        }

        // The number of entries into level one picks the event: 1, 2, 3, or anything above 3. A
        // count of 0 only logs an error.
        switch (PlayerPrefs.GetInt("HasInputLevelOneTimes", 0))
        {
            case 0:
                {
                    Debug.LogError("统计第一关 尝试次数失败的统计出错");
                    break;
                }
            case 1:
                {
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_2_TryDefault1, string.Empty, string.Empty);
                    break;
                }
            case 2:
                {
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_2_TryDefault2, string.Empty, string.Empty);
                    break;
                }
            case 3:
                {
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_2_TryDefault3, string.Empty, string.Empty);
                    break;
                }
            default:
                {
                    //大于3次
                    if (PlayerPrefs.GetInt(SendID.Level_2_TryDefault4, 0) == 1)
                    {
                        return;
                    }
                    // The 4-or-more event has its own flag, so it goes out once however many more
                    // losses follow.
                    PlayerPrefs.SetInt(SendID.Level_2_TryDefault4, 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Level_2_TryDefault4, string.Empty, string.Empty);
                    break;
                }
        }
    }

    /// <summary>
    ///关卡任务点击退出到主界面时
    /// </summary>
    public void BackLevel()
    {
        // Sends the same mission-1 statistics and the same end event as GameOver, for leaving a
        // level from its task screen.
        if (PlayerPref.MissionNo == 1)
        {
            LevelDefault();
        }

        if (storeHasStart)
        {
            Singleton<UnityCallSDK>.Instance.SendSelfProgress(SendID.Level_3_TimeEnd, string.Empty);
        }
    }

}
