// Stand-in for the Unity engine's small services: Time, Input (fed by the host each frame),
// Application, Debug, Camera, PlayerPrefs (kept in a file), audio, sprites and text meshes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { Escape }

    // What the host feeds for one frame.
    public class FrameInput
    {
        public List<Touch> touches = new List<Touch>();
        public bool mouseHeld, mouseDown, mouseUp;
        public Vector3 mousePosition;
        public float scroll;
        public List<KeyCode> keysDown = new List<KeyCode>();
        public bool pointerOverUI;
    }

    public static class Input
    {
        internal static FrameInput current = new FrameInput();

        /// <summary>
        /// Always true here on any machine; Unity reports whether the device supports touch.
        /// </summary>
        public static bool touchSupported { get { return true; } }
        public static int touchCount { get { return current.touches.Count; } }
        public static Touch GetTouch(int index) { return current.touches[index]; }
        public static Vector3 mousePosition { get { return current.mousePosition; } }
        public static bool GetMouseButton(int button) { return button == 0 && current.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && current.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && current.mouseUp; }
        public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? current.scroll : 0f; }
        public static bool GetKey(KeyCode key) { return current.keysDown.Contains(key); }
        /// <summary>
        /// Same test as GetKey here, true for whatever keys the frame lists; Unity's GetKeyDown is
        /// true only in the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return current.keysDown.Contains(key); }
    }

    public enum RuntimePlatform { Android, WP8Player, WebGLPlayer }

    public enum SystemLanguage { English, Korean, Chinese, Spanish, Portuguese, Russian, Japanese, French, Unknown }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Always Android here; Unity returns the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "ko": return SystemLanguage.Korean;
                    case "zh": return SystemLanguage.Chinese;
                    case "es": return SystemLanguage.Spanish;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "ja": return SystemLanguage.Japanese;
                    case "fr": return SystemLanguage.French;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static void Quit() { Player.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Player.Output(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Player.Output("ERROR: " + message); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public static Camera main
        {
            // The Camera's enabled flag is not checked here; Unity's Camera.main only returns an
            // enabled camera.
            get
            {
                foreach (GameObject go in Player.Live())
                {
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera cam = go.GetComponent<Camera>();
                        if (cam != null) return cam;
                    }
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float aspect = (float)Player.ScreenWidth / Player.ScreenHeight;
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float nx = 2f * pos.x / Player.ScreenWidth - 1f, ny = 2f * pos.y / Player.ScreenHeight - 1f;
            Vector3 dir = transform.rotation * new Vector3(nx * tan * aspect, ny * tan, 1f);
            return new Ray(transform.position, dir);
        }
    }

    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values;

        // Where the prefs are kept; set before the first use (tests use a temporary file).
        public static string FilePath
        {
            get { return path ?? (path = Path.Combine(Path.GetTempPath(), "unity-standin-playerprefs.txt")); }
            set { path = value; values = null; }
        }

        static Dictionary<string, string> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            }
            return values;
        }

        static string Get(string key, char type)
        {
            return Values().TryGetValue(key, out string v) && v.Length > 2 && v[0] == type ? v.Substring(2) : null;
        }

        /// <summary>
        /// Rewrites the whole file on every set call; Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        static void Set(string key, char type, string value)
        {
            Values()[key] = type + ":" + value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(FilePath, lines);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, 'i');
            return v != null ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, 'f');
            return v != null ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
    }

    public class AudioClip : Object
    {
    }

    // No sound is made.
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool playOnAwake { get; set; } = true;
        public void Play() { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = Color.white;
    }
}
