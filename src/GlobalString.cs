/*
 * Holds shared, read-only Chinese display labels (kill, enemy, bonus, units and so on) as static
 * fields, so other code can build its text from one place.
 */
using UnityEngine;

public class GlobalString
{
    public static readonly string kill = "击败";
    public static readonly string enemy = "敌人";
    public static readonly string loyaltyBonus = "忠诚奖励";
    public static readonly string minute = "分钟";
    public static readonly string clearMission = "清理任务";
    public static readonly string headShots = "爆头";
    public static readonly string sniper = "狙击";
    public static readonly string shotGun = "散弹枪";
    public static readonly string distanceShot = "击败距离";
    public static readonly string meter = "米";
}
