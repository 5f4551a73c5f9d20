// The start's API: what a player does to the running game (wait, click, type, tap, hold, pinch,
// scroll, keys, how the next ad ends) and what the screen shows. Program.cs reads these as typed
// commands; the tests call them directly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Game
{
    public static readonly List<string> Lines = new List<string>();
    public static Action<string> Echo;

    public static void Start(string scene = "logo", int seed = 0, string prefs = null)
    {
        if (prefs != null) PlayerPrefs.FilePath = prefs;
        Lines.Clear();
        Player.Output = line => { Lines.Add(line); Echo?.Invoke(line); };
        Player.Reset();
        UnityEngine.Random.InitState(seed);
        Scenes.Register();
        Player.Start(scene);
        Frame();
    }

    public static string Scene { get { return Player.CurrentScene; } }
    public static int Exceptions { get { return Player.ExceptionCount; } }

    public static void Frame(FrameInput input = null)
    {
        if (Player.QuitRequested) return;
        Player.SetInput(input);
        Player.Frame();
        Player.SetInput(null);
    }

    // A player touches a scene only once it has had its first frame.
    static void Started()
    {
        if (!Player.SceneStarted) Frame();
    }

    public static void Wait(float seconds)
    {
        int frames = (int)Math.Round(seconds / Player.FrameStep);
        for (int i = 0; i < frames && !Player.QuitRequested; i++) Frame();
    }

    static T Active<T>(string name) where T : Component
    {
        GameObject go = GameObject.Find(name);
        return go != null ? go.GetComponent<T>() : null;
    }

    // Presses the active, interactable button (its onClick, as wired), then runs the frame.
    public static bool Click(string name)
    {
        Started();
        Button b = Active<Button>(name);
        if (b == null || !b.interactable)
        {
            Player.Output(b == null ? "no active button " + name : "button " + name + " is not interactable");
            return false;
        }
        Player.Run(b.onClick.Invoke);
        Frame();
        return true;
    }

    // Types into the input field and submits it (onEndEdit), then runs the frame.
    public static bool Type(string name, string text)
    {
        Started();
        InputField f = Active<InputField>(name);
        if (f == null)
        {
            Player.Output("no active input field " + name);
            return false;
        }
        f.text = text;
        Player.Run(() => f.onEndEdit.Invoke(text));
        Frame();
        return true;
    }

    static FrameInput Pointer(float x, float y, TouchPhase phase, bool overUI)
    {
        FrameInput input = new FrameInput { mousePosition = new Vector3(x, y, 0f), pointerOverUI = overUI };
        input.touches.Add(new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase });
        input.mouseDown = phase == TouchPhase.Began;
        input.mouseUp = phase == TouchPhase.Ended;
        input.mouseHeld = phase != TouchPhase.Ended;
        return input;
    }

    // A touch (and mouse button 0) at a screen point for one frame.
    public static void Tap(float x, float y, bool overUI = false) { Hold(x, y, 0f, overUI); }

    // A touch held at a screen point for the given seconds.
    public static void Hold(float x, float y, float seconds, bool overUI = false)
    {
        Stroke(x, y, x, y, seconds, TouchPhase.Stationary, overUI);
    }

    // One finger pressed at x1,y1, moved to x2,y2 over the given seconds, lifted.
    public static void Drag(float x1, float y1, float x2, float y2, float seconds)
    {
        Stroke(x1, y1, x2, y2, seconds, TouchPhase.Moved, false);
    }

    static void Stroke(float x1, float y1, float x2, float y2, float seconds, TouchPhase between, bool overUI)
    {
        Frame(Pointer(x1, y1, TouchPhase.Began, overUI));
        int frames = (int)Math.Round(seconds / Player.FrameStep);
        for (int i = 1; i < frames; i++)
        {
            float t = i / (frames - 1f);
            Frame(Pointer(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t, between, overUI));
        }
        Frame(Pointer(x2, y2, TouchPhase.Ended, overUI));
    }

    // Two fingers moving apart by the given pixels, then lifted.
    public static void Pinch(float pixels)
    {
        float cx = Player.ScreenWidth / 2f, cy = Player.ScreenHeight / 2f;
        float start = 100f + Math.Max(0f, -pixels) / 2f;
        float[] spans = { start, start + pixels / 2f, start + pixels / 2f };
        TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended };
        for (int i = 0; i < 3; i++)
        {
            FrameInput input = new FrameInput();
            input.touches.Add(new Touch { fingerId = 0, position = new Vector2(cx - spans[i], cy), phase = phases[i] });
            input.touches.Add(new Touch { fingerId = 1, position = new Vector2(cx + spans[i], cy), phase = phases[i] });
            Frame(input);
        }
        Frame();
    }

    public static void Scroll(float amount) { Frame(new FrameInput { scroll = amount }); }

    public static void Key(string name)
    {
        FrameInput input = new FrameInput();
        input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), name));
        Frame(input);
    }

    public static void Ad(string result)
    {
        Advertisement.NextResult = (ShowResult)Enum.Parse(typeof(ShowResult), result, true);
    }

    static string PathOf(Transform t)
    {
        string path = t.gameObject.name;
        for (Transform p = t.parent; p != null && p.parent != null; p = p.parent) path = p.gameObject.name + "/" + path;
        return path;
    }

    static T[] Shown<T>() where T : Component
    {
        GameObject canvas = GameObject.Find("Canvas");
        return canvas != null ? canvas.GetComponentsInChildren<T>() : new T[0];
    }

    // The active UI text whose path (below the canvas) ends with the given name, or null.
    public static string Text(string name)
    {
        foreach (Text t in Shown<Text>())
        {
            string path = PathOf(t.transform);
            if (path == name || path.EndsWith("/" + name)) return t.text;
        }
        InputField f = Active<InputField>(name);
        return f != null ? f.text : null;
    }

    public static string Show()
    {
        Started();
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("scene " + Scene + "  time " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
        Camera cam = Camera.main;
        if (cam != null) sb.AppendLine(FormattableString.Invariant($"camera x {cam.transform.position.x:F2} y {cam.transform.position.y:F2} z {cam.transform.position.z:F2} fov {cam.fieldOfView:F1}"));
        foreach (Text t in Shown<Text>()) sb.AppendLine(PathOf(t.transform) + ": " + t.text);
        foreach (InputField f in Shown<InputField>()) sb.AppendLine(PathOf(f.transform) + ": [" + f.text + "]");
        foreach (Slider s in Shown<Slider>()) sb.AppendLine(PathOf(s.transform) + ": " + s.value.ToString("F2", CultureInfo.InvariantCulture));
        return sb.ToString().TrimEnd();
    }
}
