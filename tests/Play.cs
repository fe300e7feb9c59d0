using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the start does: a scene through its builder, then the start's commands.
public static class Play
{
    static readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    static Play() { Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath); }

    // A new run with these saved preferences ("key=value"), a Japanese system and ads to show.
    public static List<string> Start(string scene, params string[] prefs)
    {
        File.WriteAllLines(prefsPath, prefs);
        Application.systemLanguage = SystemLanguage.Japanese;
        AdfurikunUtility.HasIntersAd = true;
        Advertisement.HasAd = true;
        Host.Start(scene);
        return Engine.Output.ToList();
    }

    // The stage, past its title call and start popup.
    public static void Started(int stage)
    {
        Play.Start("Stage" + stage);
        Play.Do("wait 4.1");
    }

    // Takes the item into the item box and waits for it to be usable.
    public static void TakeItem(string item = "Canvas/area1/item")
    {
        Play.Do("tap " + item + " ItemScript.itemGet", "tap Canvas/Image/ItemSprite UsingItemScript.Animation", "wait 2");
    }

    // What the commands printed.
    public static List<string> Do(params string[] commands)
    {
        int from = Engine.Output.Count;
        foreach (string command in commands) Host.Execute(command);
        return Engine.Output.Skip(from).ToList();
    }

    public static GameObject Obj(string path) { return Host.Find(path); }

    public static T Get<T>(string path) where T : class { return Host.Find(path).GetComponent<T>(); }

    public static string SavedPrefs() { return File.ReadAllText(prefsPath); }
}
