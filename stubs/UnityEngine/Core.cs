// Stand-in for the Unity engine's Time, Input, KeyCode, Screen, Application and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Time
    {
        const float frame = 1f / 60f;

        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Each frame lasts a fixed 1/60 s scaled by timeScale, whereas Unity measures the real
        /// frame time.
        /// </summary>
        public static float deltaTime { get { return frame * timeScale; } }
        public static float time { get; private set; }
        public static float timeSinceLevelLoad { get { return time - Engine.levelLoadTime; } }

        internal static void Advance() { time += deltaTime; }

        internal static void Reset()
        {
            time = 0f;
            timeScale = 1f;
        }
    }

    public enum KeyCode { E, G, R, UpArrow, DownArrow, RightArrow, LeftArrow, Escape }

    public class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool buttonDown, buttonUp;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }

        internal static void BeginFrame(List<Action> events)
        {
            keysDown.Clear();
            buttonDown = buttonUp = false;
            events.ForEach(e => e());
        }

        internal static void Reset()
        {
            BeginFrame(new List<Action>());
            mousePosition = Vector3.zero;
        }
    }

    public sealed class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720 screen whatever the display, where Unity reports the real size.
        /// </summary>
        public static int width { get; } = 1280;
        public static int height { get; } = 720;
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public class Application
    {
        public static string identifier { get { return "com.example.fightgame"; } }
        public static string productName { get { return "FightGame"; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// The working directory here, not Unity's per-app data folder.
        /// </summary>
        public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }

        public static void Quit()
        {
            foreach (GameObject go in Engine.LiveObjects())
                foreach (Component c in go.components.ToArray()) Engine.Call(c, "OnApplicationQuit", null);
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }
}
