using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example host does (its build settings and scenes) from empty
/// PlayerPrefs, and reads what the player would see.
/// </summary>
static class Game
{
    public static readonly List<string> Log = new List<string>();

    /// <summary>The example host of this start, for its commands.</summary>
    public static Host Commands;

    /// <summary>A new player: no saved settings, the game's static state as at launch, the main menu loaded.</summary>
    public static void Start(params (string key, int value)[] saved)
    {
        foreach (System.Type type in typeof(MM_manager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters && t != typeof(PhoneSDK)))
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsInitOnly && !f.IsLiteral))
            {
                f.SetValue(null, f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null);
            }
        }
        Log.Clear();
        Debug.Output = Log.Add;
        Commands = new Host(null);
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Tick(0.1f);
    }

    public static void Tick(float seconds) => EngineHost.Run(seconds);
    public static GameObject Go(string path) => Host.Find(path);
    public static T Get<T>(string path) => Go(path).GetComponent<T>();
    public static string Text(string path) => Get<Text>(path).text;
    public static bool Shown(string path) => Go(path).activeInHierarchy;
    public static string Sprite(string path) => (Get<Image>(path).overrideSprite ?? Get<Image>(path).sprite).name;
    public static MM_manager Menu => Get<MM_manager>("MM_Manager");
    public static MM_Animation Panels => Get<MM_Animation>("MM_Manager");
    public static GP_manager Mission => Get<GP_manager>("GP_Manager");
    public static UnityCallSDK Sdk => UnityCallSDK.Instance;
    public static bool Called(string line) => PhoneSDK.Calls.Contains(line);
    public static int Count(string line) => PhoneSDK.Calls.Count(c => c == line);
    public static bool Logged(string line) => Log.Contains(line);

    /// <summary>From the menu into a mission, as Loading does when its level button is pressed.</summary>
    public static void Play(int mission)
    {
        Get<Loading>("MM_Manager").LoadLevel(mission);
        Tick(0.2f);
    }

    public static void Kill(string enemy)
    {
        Get<CharacterDamage>(enemy).ApplyDamage(100, Vector3.one, Vector3.one, null, true, false);
    }

    /// <summary>Kills every enemy of the mission's target areas, area by area.</summary>
    public static void KillAll()
    {
        foreach (Target.GP_TargetArea area in Get<Target>("GP_Manager").GPTargetArea)
        {
            foreach (GameObject enemy in area.Enemyies) enemy.GetComponent<CharacterDamage>().ApplyDamage(100, Vector3.one, Vector3.one, null, true, false);
        }
    }
}
