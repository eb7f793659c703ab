using UnityEngine;

/// <summary>
/// The missions' texts and enemy counts, indexed by mission number - 1.
/// </summary>
public class AllMissionInfo : MonoBehaviour
{
    public string[] MissionName;
    public string[] MissionTask;
    public string[] MissionDate;
    public string[] MissionLocation;
    public int[] TotalKillInMission;
}
