// Stand-in for the phone's ad, billing and analytics SDK that UnityCallSDK talks to. Every call and
// answer is logged. A query answers what the host set for that id ("0" when nothing was set); a
// video reports watched unless the host said otherwise; billing always answers unpaid, unless a
// test's own call makes the next purchase pay.
using System.Collections.Generic;
using UnityEngine;

public static class PhoneSDK
{
    static readonly Dictionary<string, string> answers = new Dictionary<string, string>();
    static bool nextPurchasePays;

    /// <summary>Every call made to the SDK, in order, as logged.</summary>
    public static readonly List<string> Calls = new List<string>();

    /// <summary>Whether the next rewarded video is watched to its end.</summary>
    public static bool VideoWatched = true;

    /// <summary>Host call: what the SDK answers to a query of that id, a comma-separated list.</summary>
    public static void SetAnswer(string id, string answer) => answers[id] = answer;

    /// <summary>Test-only: the next purchase pays once. Nothing in the game or the host calls it.</summary>
    public static void PayNextPurchaseForTest() => nextPurchasePays = true;

    public static void Reset()
    {
        answers.Clear();
        Calls.Clear();
        VideoWatched = true;
        nextPurchasePays = false;
    }

    static void Log(string line)
    {
        Calls.Add(line);
        Debug.Log("SDK " + line);
    }

    public static void Call(string id) => Log("call " + id);

    public static string Query(string id)
    {
        string answer = answers.TryGetValue(id, out string a) ? a : "0";
        Log("query " + id + " -> " + answer);
        return answer;
    }

    public static bool ShowVideo(string id)
    {
        Log("video " + id + " -> " + (VideoWatched ? "watched" : "not watched"));
        return VideoWatched;
    }

    public static bool Pay(string productId)
    {
        bool paid = nextPurchasePays;
        nextPurchasePays = false;
        Log("pay " + productId + " -> " + (paid ? "paid" : "unpaid"));
        return paid;
    }

    public static void Report(string id, string value, string extra) => Log("progress " + id + " [" + value + "] [" + extra + "]");

    public static void Toast(string text) => Log("toast " + text);
}
