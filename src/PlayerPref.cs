/*
 * Static fields let any script read or write the same values without a reference, and they outlive
 * scene loads until the process ends. Each starts at 0, false or null until some code sets it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's in-memory state, shared by the menu and the missions. What must survive a restart is
/// saved separately in PlayerPrefs.
/// </summary>
public static class PlayerPref
{
    //货币与道具
    public static int TotalDoller;
    public static int TotalMedal;
    public static int TotalGrenade;
    public static int TotalArmor;
    public static int TotalQuest;
    public static float TotalTimePlayed;

    //主副武器
    public static int primarygun;
    /// <summary>
    /// These hold gun ids, but MyGunPanel reads the chosen guns from the PlayerPrefs keys Primary
    /// and Secandary instead, so these two fields do not mark its badges.
    /// </summary>
    public static int secondarygun;

    //关卡
    public static int LevelNo;
    public static int MissionNo;
    public static string MissionName;
    /// <summary>
    /// GP_animation.TargetTaskTextShow shows this as the target task text.
    /// </summary>
    public static string MissionTask;
    public static int TotalEnemy;
    public static int KillEnemy;
    public static bool IsComeFromMenu;
    public static Slider Menu_Loading;
    public static int DefuseBombTime;
    public static bool isExtraItemPick;
    public static int ExtraTask_achivement;
    public static int TotalExtraTask;
    public static bool is_apply_chang;

    //战斗状态
    public static bool IsGameOver;
    public static bool IsGamePause;
    public static int Health;
    public static int BulletLeft;
    public static int Ammo;
    public static int Fov;
    public static bool IsZoom;
    public static bool IsPickArmor;
    public static bool IsStartArmor;
    public static bool isMinesTextShow;
    public static bool isGarnadeThrough;
    public static GameObject CurrentGun;
    public static string CurrentWeaponName;
    public static string RewardedBonusType;

    //设置
    public static bool IsSoundOn;
    public static bool IsMusicOn;
    public static bool IsQualityLow;
    public static bool AutoFire;
    public static float Sensitivity;
}
