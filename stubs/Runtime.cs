// Stand-in for the game engine's time, input, scenes, prefs, log and device calls (UnityEngine).
// The device's vibration and its Java plugins are not rebuilt: each such call is logged.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    // Counts scaled time, so at timeScale 0 it never ends.
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static bool mouseDown;
        internal static KeyCode keyUp;
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 can report a press here, while Unity also reports the right and middle
        /// mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
    }

    public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;

        // Done at the end of the frame.
        public static void LoadLevel(int index) { Host.levelToLoad = index; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this in-memory dictionary, while Unity's PlayerPrefs keep them on
        /// the device across runs.
        /// </summary>
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }

        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }

        /// <summary>
        /// Draws nothing here, while Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("Handheld.Vibrate()"); }
    }

    public class AndroidJavaObject
    {
        internal string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args) { Debug.Log("AndroidJavaObject " + className + "." + methodName + "()"); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaClass " + className + "." + methodName + "()");
            return (T)(object)new AndroidJavaObject(className);
        }
    }
}
