using UnityEngine;

/// <summary>
/// One gun in the shop's weapon list; its badge shows whether the gun fills the primary or the
/// secondary slot.
/// </summary>
public class MyGunPanel : MonoBehaviour
{
    public int gunID;
    public GameObject primaryAngle;
    public GameObject secondaryAngle;

    public void SetAngleIcon()
    {
        primaryAngle.SetActive(PlayerPrefs.GetInt("Primary", -1) == gunID);
        secondaryAngle.SetActive(PlayerPrefs.GetInt("Secandary", -1) == gunID);
    }
}
