using UnityEngine;

/// <summary>
/// Base of the UI tweens. Enabling a tweener runs it over duration seconds: SetValue at the start,
/// then ChangeValue with a factor from 0 to 1 each frame; at the end it disables itself.
/// </summary>
public class XTweener : MonoBehaviour
{
    public float duration = 1f;
    float elapsed;

    protected virtual void OnEnable()
    {
        elapsed = 0f;
        SetValue();
        ChangeValue(0f);
    }

    protected virtual void Update()
    {
        elapsed += Time.deltaTime;
        float factor = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1f;
        ChangeValue(factor);
        if (factor >= 1f)
        {
            enabled = false;
        }
    }

    public virtual void SetValue() { }

    public virtual void ChangeValue(float factor) { }

    public virtual void ObjectType() { }

    public virtual void SetStartValue() { }

    public virtual void SetEndValue() { }
}
