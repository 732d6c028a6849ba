// Stands in for Unity's core services: Time, Debug, PlayerPrefs, Application, Screen, Input and the script attributes.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Engine.Step sets this once per frame, and FixedUpdate reads the same value; Unity gives
        /// fixedDeltaTime inside FixedUpdate.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum LogType { Error, Warning, Log }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message, Object context = null) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }

        internal static void Write(LogType type, object message)
        {
            System.Console.WriteLine(type + ": " + message);
            Application.Log(message + "", type);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Holds only ints, kept in memory for the run; Unity's PlayerPrefs also hold floats and
        /// strings and persist between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        // The host or a test may say otherwise: an editor on a reachable network by default.
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        internal static void Log(string message, LogType type) { logMessageReceived?.Invoke(message, "", type); }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, whereas Unity reports the actual display.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { C }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>
    /// The device is fed by the host or a test: keys are held until released, a press and touches last one frame.
    /// </summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        static int mouseDownFrame = -1;
        static int touchFrame = -1;
        static Touch[] frameTouches = new Touch[0];

        public static void PressMouseButton(Vector3 position)
        {
            mousePosition = position;
            mouseDownFrame = Engine.frame + 1;
        }

        public static void SetTouches(params Touch[] next)
        {
            frameTouches = next;
            touchFrame = Engine.frame + 1;
        }

        public static bool GetKey(KeyCode key) { return heldKeys.Contains(key); }
        /// <summary>
        /// Only the left button (0) is reported here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDownFrame == Engine.frame; }
        public static Touch[] touches { get { return touchFrame == Engine.frame ? frameTouches : new Touch[0]; } }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TextAreaAttribute : System.Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public class SerializeField : System.Attribute { }

    public class HideInInspector : System.Attribute { }

    public class RequireComponent : System.Attribute
    {
        internal System.Type type;
        public RequireComponent(System.Type type) { this.type = type; }
    }
}
