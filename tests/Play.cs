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

    // A new prefs file in place of the last; the game's statics back to a fresh process's values.
    public static void FreshPrefs(Action<DfUserData> save = null)
    {
        if (Prefs != null) File.Delete(Prefs);
        Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
        PlayerPrefs.FilePath = Prefs;
        DfLangLib.setCurLangIdx(0);
        StageLib.setCurrentFloor(StageLib.DEF_FLOOR_START);
        StageChange.isStart = false;
        save?.Invoke(DfUserData.Instance);
    }

    // Started, and the objects the first frame created have started too.
    public static void Start(string scene, Action<DfUserData> save = null, int seed = 1)
    {
        FreshPrefs(save);
        Game.Start(scene, seed, Prefs);
        Game.Frame();
    }

    // The same prefs file, opened anew as by a restarted program.
    public static void Restart(string scene, int seed = 1)
    {
        PlayerPrefs.FilePath = Prefs;
        DfLangLib.setCurLangIdx(0);
        Game.Start(scene, seed, Prefs);
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static MartialArtsSchoolShowdown Mass { get { return Find<MartialArtsSchoolShowdown>("showdown"); } }
    public static CharNav Fighter { get { return Mass.myFighterNav; } }

    // Runs frames until the condition holds or the seconds are up; says whether it held.
    public static bool Until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 60; i++)
        {
            if (condition()) return true;
            Game.Frame();
        }
        return condition();
    }

    // Where a world point shows on the 1280x720 screen of the main camera.
    public static Vector2 ToScreen(Vector3 world)
    {
        Camera cam = Camera.main;
        Vector3 v = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
        float tan = (float)Math.Tan(cam.fieldOfView * Math.PI / 360.0);
        float aspect = (float)Player.ScreenWidth / Player.ScreenHeight;
        return new Vector2((v.x / v.z / (tan * aspect) + 1f) / 2f * Player.ScreenWidth, (v.y / v.z / tan + 1f) / 2f * Player.ScreenHeight);
    }

    static System.Reflection.FieldInfo Field(object o, string field)
    {
        for (Type t = o.GetType(); ; t = t.BaseType)
        {
            System.Reflection.FieldInfo f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (f != null) return f;
        }
    }

    public static T Private<T>(object o, string field) { return (T)Field(o, field).GetValue(o); }

    public static void SetPrivate(object o, string field, object value) { Field(o, field).SetValue(o, value); }
}

// A test of the game; its prefs file is removed after it.
public abstract class GameTest : IDisposable
{
    public void Dispose()
    {
        if (Play.Prefs != null) File.Delete(Play.Prefs);
        Play.Prefs = null;
    }
}
