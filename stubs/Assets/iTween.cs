// Stand-in for iTween: ValueTo tweens a number from "from" to "to" over "time" seconds of scaled
// time, sending "onupdate" to the target each frame with the value and "oncomplete" at the end.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    float from;
    float to;
    float time;
    float elapsed;
    string onUpdate;
    string onComplete;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = System.Convert.ToSingle(args["from"]);
        tween.to = System.Convert.ToSingle(args["to"]);
        tween.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        tween.onUpdate = args["onupdate"] as string;
        tween.onComplete = args["oncomplete"] as string;
    }

    /// <summary>Stops every tween on the target, without its oncomplete.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponentsInChildren<iTween>(true))
        {
            if (tween.gameObject == target)
            {
                tween.enabled = false;
                Destroy(tween);
            }
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float factor = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
        if (onUpdate != null) gameObject.SendMessage(onUpdate, Mathf.Lerp(from, to, factor));
        if (factor < 1f) return;
        enabled = false;
        Destroy(this);
        if (onComplete != null) gameObject.SendMessage(onComplete);
    }
}
