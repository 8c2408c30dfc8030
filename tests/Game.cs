using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start does, from a fresh "Home" with fresh GameCt statics, saved settings and ads,
/// and keeps the game's log lines.
/// </summary>
static class Game
{
    public static readonly List<string> Log = new List<string>();

    static readonly Dictionary<FieldInfo, object> fresh = typeof(GameCt).GetFields(BindingFlags.Public | BindingFlags.Static)
        .Where(field => !field.IsLiteral).ToDictionary(field => field, field => field.GetValue(null));

    static Game()
    {
        Application.logMessageReceived += (line, stackTrace, type) => Log.Add(line);
    }

    public static void Home()
    {
        foreach (var field in fresh) field.Key.SetValue(null, field.Value);
        PlayerPrefs.DeleteAll();
        Advertisement.SetReadyForTest("rewardedVideo", false);
        Time.timeScale = 1;
        Host.Start();
        Log.Clear();
    }

    /// <summary>Home, Play, then the map, unlocked first when it is above 1, until its mission panel has gone.</summary>
    public static void Map(int map = 1)
    {
        Home();
        PlayerPrefs.SetInt(GameCt.strMap, map);
        Do("click Play", "click SelectMap " + map, "wait 4.1");
    }

    public static ManagerScript Manager => ManagerScript.Intance;

    public static string Do(params string[] commands)
    {
        string status = null;
        foreach (string command in commands) status = Host.Run(command);
        return status;
    }
}
