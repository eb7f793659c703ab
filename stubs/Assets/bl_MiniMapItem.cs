// Stand-in for the mini-map package's item: the icon of an object on the mini-map.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public GameObject icon;

    public void HideItem()
    {
        if (icon != null) icon.SetActive(false);
    }

    public void DestroyItem(bool immediate)
    {
        if (icon != null) Destroy(icon);
    }
}
