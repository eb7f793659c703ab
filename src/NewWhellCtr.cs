using UnityEngine;

/// <summary>
/// The lucky wheel panel.
/// </summary>
public class NewWhellCtr : MonoBehaviour
{
    public void OpenWhell()
    {
        gameObject.SetActive(true);
    }
}
