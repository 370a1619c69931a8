// Stand-ins for the Google Play services plug-in: cloud save, leaderboard and analytics. Nothing
// leaves the machine; each keeps what it was given and prints one line.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleGameSaveManager
{
    /// <summary>The last data saved to the cloud.</summary>
    public static string LastData { get; private set; }

    public static void SaveGameData(string data)
    {
        LastData = data;
        Debug.Log("[cloud] saved " + data);
    }
}

public class GoogleLiderboardManager
{
    static GoogleLiderboardManager instance;

    /// <summary>The scores submitted, in order.</summary>
    public readonly List<int> Submitted = new List<int>();

    public static GoogleLiderboardManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GoogleLiderboardManager();
        }
        return instance;
    }

    public void SubmitScore(int score)
    {
        Submitted.Add(score);
        Debug.Log("[leaderboard] score " + score + " submitted");
    }
}

public static class GoogleAnaliticsManager
{
    public static void CreateEventAnalytics(string category, string action, string label)
    {
        Debug.Log("[analytics] " + category + " / " + action + " / " + label);
    }
}
