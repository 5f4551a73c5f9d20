// Test helper: starts the game through the host on a fresh prefs file, with the values a test
// saves first, as a user who had played to that point would have them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static string Prefs;

    // A new prefs file; the game's statics back to a fresh process's values.
    public static void FreshPrefs(Action<DfUserData> save = null)
    {
        Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
        PlayerPrefs.FilePath = Prefs;
        DfLangLib.setCurLangIdx(-1);
        StageLib.setCurrentFloor(StageLib.DEF_FLOOR_START);
        StageChange.isStart = false;
        save?.Invoke(DfUserData.Instance);
    }

    public static void Start(string scene, Action<DfUserData> save = null, int seed = 1)
    {
        FreshPrefs(save);
        Game.Start(scene, seed, Prefs);
    }

    // The same prefs file, opened anew as by a restarted program.
    public static void Restart(string scene, int seed = 1)
    {
        PlayerPrefs.FilePath = Prefs;
        DfLangLib.setCurLangIdx(-1);
        Game.Start(scene, seed, Prefs);
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static MartialArtsSchoolShowdown Mass { get { return Find<MartialArtsSchoolShowdown>("showdown"); } }
}
