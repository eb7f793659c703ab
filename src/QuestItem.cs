/// <summary>
/// One quest row: its slot number, progress in percent (negative once claimed), task text and
/// medal reward.
/// </summary>
public class QuestItem
{
    public int No { get; set; }
    public int Percentage { get; set; }
    public string Task { get; set; }
    public int medal { get; set; }
}
