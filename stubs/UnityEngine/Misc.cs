// Stand-in for UnityEngine (Unity engine): Time, Input, Screen, Application, ScreenCapture, Debug, Resources, renderers and assets, IMGUI, attributes, enums.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static float dt;
        internal static bool inFixed;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => inFixed ? fixedDeltaTime : dt;
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        internal static void Reset() { dt = unscaledDeltaTime = time = 0; frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f; }
        internal static void BeginFrame()
        {
            frameCount++;
            unscaledDeltaTime = 0.02f;
            dt = 0.02f * timeScale;
            time += dt;
        }
    }

    public enum KeyCode
    {
        Escape = 27,
        Alpha1 = 49, Alpha2,
        D = 100, L = 108,
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        internal static bool pendingDown, pendingUp, down, up;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        internal static void BeginFrame()
        {
            (keysDown, pendingKeys) = (pendingKeys, keysDown);
            pendingKeys.Clear();
            down = pendingDown; up = pendingUp;
            pendingDown = pendingUp = false;
        }
        internal static void Reset() { pendingKeys.Clear(); keysDown.Clear(); pendingDown = pendingUp = down = up = false; mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static Rect safeArea => new Rect(0, 0, width, height);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum LogType { Error, Warning = 2, Log, Exception }
    public enum SystemLanguage
    {
        Arabic = 1, Chinese = 6, English = 10,
        French = 14, German, Italian = 21, Japanese, Korean,
        Portuguese = 28, Russian = 30, Spanish = 34,
        ChineseSimplified = 40, ChineseTraditional
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static string persistentDataPath { get; internal set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string identifier => "com.alvara.snakeblock";
        public static string version => "1.0.0";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void OpenURL(string url) => Engine.Out.WriteLine("OpenURL " + url);
        public static void Quit() => Engine.Quit();
        internal static void Log(string msg, string stack, LogType type) => logMessageReceived?.Invoke(msg, stack, type);
        internal static void Reset(string path)
        {
            persistentDataPath = path;
            logMessageReceived = null;
            targetFrameRate = -1;
            systemLanguage = SystemLanguage.English;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    // No renderer: a capture is a blank 1x1 PNG, written (as on Android) under persistentDataPath.
    public static class ScreenCapture
    {
        // written at the end of the frame, as Unity does
        public static void CaptureScreenshot(string filename) => Engine.AtEndOfFrame(() => System.IO.File.WriteAllBytes(System.IO.Path.Combine(Application.persistentDataPath, filename),
            Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC")));
    }

    public static class Debug
    {
        public static bool isDebugBuild => true;
        static void Write(LogType type, object message)
        {
            string msg = message?.ToString() ?? "Null";
            Console.Error.WriteLine((type == LogType.Log ? "" : type + ": ") + msg);
            Application.Log(msg, "", type);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogException(Exception e)
        {
            Console.Error.WriteLine("Exception: " + e);
            Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);
        }
        public static void LogException(Exception e, Object context) => LogException(e);
    }

    public static class Resources
    {
        static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) => assets.TryGetValue(path, out var o) ? o : null;
    }

    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
        public void SetPixel(int x, int y, Color c) { }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        [SerializeField] Rect r = new Rect(0, 0, 100, 100);
        public Rect rect => r;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { r = rect };
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        [SerializeField] Material mat;
        [NonSerialized] bool own;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        // Unity gives each renderer its own copy of the material on first use (a copy made by Instantiate too).
        public Material material
        {
            get { if (!own) { mat = mat != null ? Instantiate(mat) : new Material(); own = true; } return mat; }
            set { mat = value; own = true; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = Vector2.one;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class ParticleSystem : Component
    {
        [SerializeField] internal bool emitting = true;
    }
    public static class ParticleSystemExtensionsImpl
    {
        public static void EnableEmission(this ParticleSystem ps, bool enable) => ps.emitting = enable;
    }

    public static class QualitySettings
    {
        public static void SetQualityLevel(int index) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class AudioClip : Object { }

    // No audio output: a sound that would be heard is printed.
    public class AudioSource : Behaviour
    {
        public float pitch { get; set; } = 1f;
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!AudioListener.pause) Engine.Out.WriteLine("Sound: " + clip.name);
        }
    }

    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class GUILayout
    {
        internal static HashSet<string> pressedLabels = new HashSet<string>();
        internal static List<string> drawing = new List<string>(), drawn = new List<string>();
        public static void Label(string text) => drawing.Add(text);
        public static bool Button(string text) { drawing.Add(text); return pressedLabels.Remove(text); }
        public static bool Toggle(bool value, string text) { drawing.Add(text); return pressedLabels.Remove(text) ? !value : value; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { public MultilineAttribute() { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type t) { m_Type0 = t; }
    }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

    public class MissingComponentException : Exception { public MissingComponentException(string message) : base(message) { } }
}

namespace UnityEngine.Purchasing
{
    internal class PurchasingNamespace { }
}
