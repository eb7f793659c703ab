/*
 * Builds scene objects in code instead of loading them. Every helper ends in Node or UI, which
 * create the object and pass it to Place for parenting and activation. The component helpers then
 * add one component and set its starting values. The composite helpers, the stat slider and the
 * toggle, nest child objects in a fixed layout that other scripts can find by position or name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helpers that the scene builders use to lay out objects, as a scene file would: art is blank
/// placeholder sprites.
/// </summary>
public static class SceneKit
{
    public static GameObject Node(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        return Place(go, parent, active);
    }

    public static GameObject UI(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        return Place(go, parent, active);
    }

    static GameObject Place(GameObject go, GameObject parent, bool active)
    {
        // With no parent the object stays at the scene root.
        if (parent != null) go.transform.SetParent(parent.transform);
        // Objects built with active false exist but stay hidden until something activates them.
        go.SetActive(active);
        return go;
    }

    public static Text Text(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = UI(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent, bool active = true)
    {
        Image image = UI(name, parent, active).AddComponent<Image>();
        // Each image gets its own placeholder sprite named after the object, so
        // Image("Background", t) gives a sprite named Background.
        image.sprite = Sprite(name);
        return image;
    }

    public static Slider Slider(string name, GameObject parent, float min = 0, float max = 1, bool active = true)
    {
        Slider slider = UI(name, parent, active).AddComponent<Slider>();
        slider.minValue = min;
        slider.maxValue = max;
        return slider;
    }

    /// <summary>A slider whose first child's first child is its green preview image.</summary>
    public static Slider StatSlider(string name, GameObject parent)
    {
        Slider slider = Slider(name, parent);
        // The layout is the slider, then an active Fill Area child, then the inactive <name>Green
        // image. So StatSlider("Power", p) gives Power/Fill Area/PowerGreen with the green preview
        // hidden.
        Image(name + "Green", UI("Fill Area", slider.gameObject), false);
        return slider;
    }

    /// <summary>A toggle with the "Background" image that marks it off.</summary>
    public static Toggle Toggle(string name, GameObject parent)
    {
        Toggle toggle = UI(name, parent).AddComponent<Toggle>();
        Image("Background", toggle.gameObject);
        return toggle;
    }

    public static T Tween<T>(GameObject go, float duration = 0.3f) where T : XTweener
    {
        T tween = go.AddComponent<T>();
        tween.duration = duration;
        // Tweens start disabled, so none plays until a caller enables it.
        tween.enabled = false;
        return tween;
    }

    public static Sprite Sprite(string name) => new Sprite(name);

    public static Sprite[] Sprites(params string[] names) => names.Select(Sprite).ToArray();

    /// <summary>
    /// Results follow the order of names; Children makes active objects, and Hidden makes the same
    /// objects inactive.
    /// </summary>
    public static GameObject[] Children(GameObject parent, params string[] names) => names.Select(n => UI(n, parent)).ToArray();

    public static GameObject[] Hidden(GameObject parent, params string[] names) => names.Select(n => UI(n, parent, false)).ToArray();

    public static AudioSource Audio(string name, GameObject parent) => Node(name, parent).AddComponent<AudioSource>();
}
