/*
 * Builds the scene table for the engine host and turns each typed command line into an action on
 * the running scenes. The constructor clears the engine host and the phone SDK, registers the menu
 * and mission scenes, then loads index 0, so commands act on the main menu from the start. Execute
 * splits a line into words and passes the first to Run as the command. It turns any exception
 * other than out-of-memory into an "error:" reply. Commands reach objects through a slash path
 * (Find) and a Component.member pair (Member), and reach members by reflection (Get, Set,
 * Convert). Show prints an object tree with its UI, audio, animator and camera values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example host: the build settings, and the commands a player types (see the README).
/// </summary>
public class Host
{
    static readonly Assembly[] gameAssemblies = { typeof(MM_manager).Assembly, typeof(GameObject).Assembly };

    public Host(string prefsPath)
    {
        // Order matters: host and SDK state are reset first, and the scenes must be registered
        // before LoadSceneNow can resolve build index 0.
        EngineHost.Reset(prefsPath);
        PhoneSDK.Reset();
        RegisterBuildSettings();
        EngineHost.LoadSceneNow(0);
    }

    public bool Quit => EngineHost.QuitRequested;

    /// <summary>Build index 0 the main menu, 1 to 5 the missions, by index and by name.</summary>
    public static void RegisterBuildSettings()
    {
        EngineHost.RegisterScene(0, "MainMenu", MenuScene.Build);
        for (int i = 1; i <= Missions.Count; i++)
        {
            // A fresh local per pass gives each lambda its own mission number; capturing i would
            // hand every scene the value i has after the loop, Missions.Count + 1.
            int mission = i;
            EngineHost.RegisterScene(i, "Mission" + i, () => Missions.Build(mission));
        }
    }

    public string Execute(string line)
    {
        List<string> words = Split(line);
        // A blank or all-whitespace line does nothing and returns an empty reply.
        if (words.Count == 0) return "";
        try
        {
            return Run(words[0], words.Skip(1).ToList());
        }
        catch (Exception e) when (!(e is OutOfMemoryException))
        {
            // MethodInfo.Invoke wraps the invoked method's exception in TargetInvocationException,
            // so the reply reports the inner one. A missing argument surfaces here as an index
            // error, for example "error: ArgumentOutOfRangeException: ...".
            Exception inner = e is TargetInvocationException t ? t.InnerException : e;
            return "error: " + inner.GetType().Name + ": " + inner.Message;
        }
    }

    string Run(string command, List<string> args)
    {
        switch (command)
        {
            case "tick":
                // The invariant culture makes "0.5" parse the same whatever the machine's locale.
                EngineHost.Run(float.Parse(args[0], CultureInfo.InvariantCulture));
                return "";
            case "call":
                {
                    (Component target, string member) = Member(args[0], args[1]);
                    // Counts the words after the object path and the Component.method pair, which
                    // are the arguments actually supplied.
                    int given = args.Count - 2;
                    // Takes the first public method with that name whose parameters beyond the
                    // supplied count all have defaults. For "call A B.Fire 3", given is 1, so
                    // Fire(int) or Fire(int, bool x = false) match but Fire() does not.
                    MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length >= given
                        && m.GetParameters().Skip(given).All(p => p.HasDefaultValue))
                        ?? throw new ArgumentException("no public method " + args[1] + " taking " + given + " arguments");
                    // Supplied words are converted to each parameter's type, and the remaining
                    // parameters take their declared defaults.
                    object[] values = method.GetParameters().Select((p, i) => i < given ? Convert(args[i + 2], p.ParameterType) : p.DefaultValue).ToArray();
                    object result = method.Invoke(target, values);
                    // Void methods and null results give an empty reply; anything else is shown
                    // through its ToString.
                    return result == null ? "" : "=> " + result;
                }
            case "set":
                {
                    (Component target, string path) = Member(args[0], args[1]);
                    string[] names = path.Split('.');
                    object owner = target;
                    // For "B.OBMenu.TxtCash.text" the member path is "OBMenu.TxtCash.text"; Get
                    // walks OBMenu, then TxtCash, and Set writes text on the last owner.
                    foreach (string name in names.Take(names.Length - 1)) owner = Get(owner, name);
                    Set(owner, names.Last(), args[2]);
                    return "";
                }
            case "toggle":
                // Only the word "on" turns the toggle on; any other word turns it off.
                Find(args[0]).GetComponent<Toggle>().isOn = args[1] == "on";
                return "";
            case "slide":
                Find(args[0]).GetComponent<Slider>().value = float.Parse(args[1], CultureInfo.InvariantCulture);
                return "";
            case "key":
                // Parsing ignores case, so "escape" and "Escape" name the same KeyCode.
                EngineHost.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), args[0], true));
                EngineHost.Frame();
                return "";
            case "show":
                var sb = new StringBuilder();
                Show(Find(args[0]).transform, 0, sb);
                return sb.ToString().TrimEnd();
            case "prefs":
                // With no prefix every key matches, because every string starts with "".
                string prefix = args.Count > 0 ? args[0] : "";
                return string.Join("\n", PlayerPrefs.All.Where(p => p.Key.StartsWith(prefix)).Select(p => p.Key + " = " + Format(p.Value)));
            case "net":
                // Any word other than "off" makes the network reachable.
                EngineHost.SetInternetReachability(args[0] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork);
                return "";
            case "sdk":
                // For "video", "0" means false and any other value true; every other first word is
                // passed to SetAnswer as a name and value pair.
                if (args[0] == "video") PhoneSDK.VideoWatched = args[1] != "0";
                else PhoneSDK.SetAnswer(args[0], args[1]);
                return "";
            case "load":
                EngineHost.LoadSceneNow(int.Parse(args[0]));
                return "";
            case "quit":
                Application.Quit();
                return "";
            default:
                return "unknown command " + command;
        }
    }

    /// <summary>
    /// Splits on whitespace outside double quotes and drops the quote marks. `set A "b c"` gives
    /// [set, A, b c], and `x ""` gives [x, ""] because any marks a word as started even when it is
    /// empty.
    /// </summary>
    static List<string> Split(string line)
    {
        var words = new List<string>();
        var word = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char c in line)
        {
            if (c == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(c) && !quoted)
            {
                // Runs of spaces add nothing, because any is false until a character or quote
                // appears.
                if (any) words.Add(word.ToString());
                word.Clear();
                any = false;
            }
            else { word.Append(c); any = true; }
        }
        // Flushes the final word, since a line need not end in whitespace.
        if (any) words.Add(word.ToString());
        return words;
    }

    /// <summary>An object by names joined by "/" from a root, inactive ones too.</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        // Several roots may share the first name; each is tried in turn, and the first under which
        // the rest of the path resolves wins.
        foreach (GameObject root in EngineHost.AllObjects.Where(o => o.transform.parent == null && o.name == names[0]))
        {
            // Transform.Find takes the remaining names as a relative path, so "Canvas/Shop/Buy"
            // searches "Shop/Buy" under the root.
            Transform t = names.Length == 1 ? root.transform : root.transform.Find(string.Join("/", names.Skip(1)));
            if (t != null) return t.gameObject;
        }
        throw new ArgumentException("no object " + path);
    }

    static (Component, string) Member(string path, string componentAndMember)
    {
        int dot = componentAndMember.IndexOf('.');
        string typeName = componentAndMember.Substring(0, dot);
        GameObject go = Find(path);
        // The search includes inactive components but keeps only those on the object itself. Types
        // are matched by short name, and the first match wins.
        Component c = go.GetComponentsInChildren<Component>(true).FirstOrDefault(x => x.gameObject == go && x.GetType().Name == typeName)
            ?? throw new ArgumentException(path + " has no " + typeName);
        // Everything after the first dot is returned, so a set path can keep further dots.
        return (c, componentAndMember.Substring(dot + 1));
    }

    /// <summary>
    /// Includes non-public instance members, so inspector fields marked private can be read and
    /// written too.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    static object Get(object owner, string name)
    {
        FieldInfo f = owner.GetType().GetField(name, Members);
        // A field takes precedence over a property with the same name.
        return f != null ? f.GetValue(owner) : owner.GetType().GetProperty(name, Members).GetValue(owner);
    }

    static void Set(object owner, string name, string text)
    {
        FieldInfo f = owner.GetType().GetField(name, Members);
        if (f != null) f.SetValue(owner, Convert(text, f.FieldType));
        else
        {
            PropertyInfo p = owner.GetType().GetProperty(name, Members) ?? throw new ArgumentException("no member " + name);
            p.SetValue(owner, Convert(text, p.PropertyType));
        }
    }

    /// <summary>Numbers, true/false, text, x,y,z, an object path, null; a list a,b,c for an array.</summary>
    static object Convert(string text, Type type)
    {
        // The literal word "null" yields null for any target type, including string.
        if (text == "null") return null;
        if (type == typeof(string)) return text;
        if (type == typeof(Vector3) || type == typeof(Vector2))
        {
            // "1,2" gives Vector3(1, 2, 0); the cast to Vector2 then drops z.
            float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            var vector = new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
            return type == typeof(Vector2) ? (object)(Vector2)vector : vector;
        }
        if (type.IsArray)
        {
            string[] items = text.Split(',');
            var array = Array.CreateInstance(type.GetElementType(), items.Length);
            // Each comma-separated item is converted to the element type, so "1,2,3" fills an
            // int[3].
            for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i], type.GetElementType()), i);
            return array;
        }
        if (type == typeof(GameObject)) return Find(text);
        // Component targets are the first component of that type on the object the path names.
        if (typeof(Component).IsAssignableFrom(type)) return Find(text).GetComponent(type);
        if (type.IsEnum) return Enum.Parse(type, text, true);
        // Covers numbers and "true"/"false" by using the invariant culture, so "0.5" becomes 0.5
        // for a float.
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static string Format(object value) => System.Convert.ToString(value, CultureInfo.InvariantCulture);

    static void Show(Transform t, int depth, StringBuilder sb)
    {
        GameObject go = t.gameObject;
        // Indents two spaces per level and marks objects whose own active flag is off.
        sb.Append(new string(' ', depth * 2)).Append(go.name).Append(go.activeSelf ? "" : " (inactive)");
        // Only the top line shows a world position.
        if (depth == 0) sb.Append(" at ").Append(t.position);
        // Lists components on this object only; child components appear on the child's own line.
        foreach (Component c in go.GetComponentsInChildren<Component>(true).Where(x => x.gameObject == go))
        {
            switch (c)
            {
                case Text text:
                    sb.Append(" text=\"").Append(text.text).Append('"');
                    // Colour, fill, rotation and layer are printed only when they differ from
                    // their usual values, which keeps the lines short.
                    if (text.color != Color.white) sb.Append(" color=").Append(text.color);
                    break;
                case TextMesh mesh: sb.Append(" text=\"").Append(mesh.text).Append('"'); break;
                case Image image:
                    // The override sprite is reported before the base sprite; with neither set,
                    // nothing follows "image=".
                    sb.Append(" image=").Append((image.overrideSprite ?? image.sprite)?.name);
                    if (image.fillAmount != 1) sb.Append(" fill=").Append(Format(image.fillAmount));
                    if (image.color != Color.white) sb.Append(" color=").Append(image.color);
                    if (!image.enabled) sb.Append(" hidden");
                    break;
                case Slider slider: sb.Append(" slider=").Append(Format(slider.value)); break;
                case Toggle toggle: sb.Append(" toggle=").Append(toggle.isOn ? "on" : "off"); break;
                case Animator animator: sb.Append(" animator=").Append(State(animator)); break;
                case AudioSource audio: sb.Append(" audio=").Append(audio.isPlaying ? "playing" : "stopped").Append(" volume=").Append(Format(audio.volume)); break;
                case Camera cam: sb.Append(" fov=").Append(Format(cam.fieldOfView)); break;
            }
        }
        if (t.localEulerAngles != Vector3.zero) sb.Append(" rotation=").Append(t.localEulerAngles);
        if (go.layer != 0) sb.Append(" layer=").Append(go.layer);
        sb.Append('\n');
        // Recurses into every child, active or not, one level deeper.
        foreach (Transform child in t) Show(child, depth + 1, sb);
    }

    static string State(Animator animator)
    {
        FieldInfo states = typeof(Animator).GetField("states", Members);
        var map = (Dictionary<int, string>)states.GetValue(animator);
        // Reads the non-public states dictionary on Animator by reflection. The entry under key 0
        // is reported as the state, or "-" when it is absent, followed by the weight of layer 1.
        return (map.TryGetValue(0, out string s) ? s : "-") + " weight1=" + Format(animator.GetLayerWeight(1));
    }
}
