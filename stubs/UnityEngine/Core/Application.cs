// Plain stand-in for the Unity engine's API (written from the game's callers): Application, Time, Screen.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Paths point under the current directory unless a host sets them:
    /// persistentDataPath = ./UserData, dataPath = ./Assets, streamingAssetsPath = dataPath/StreamingAssets.
    /// </summary>
    public static class Application
    {
        static string s_persistent, s_data, s_streaming;

        public static string persistentDataPath
        {
            get { if (s_persistent == null) { s_persistent = Path.Combine(Directory.GetCurrentDirectory(), "UserData"); } Directory.CreateDirectory(s_persistent); return s_persistent; }
            set => s_persistent = value;
        }
        public static string dataPath { get => s_data ??= Path.Combine(Directory.GetCurrentDirectory(), "Assets"); set => s_data = value; }
        public static string streamingAssetsPath { get => s_streaming ??= Path.Combine(dataPath, "StreamingAssets"); set => s_streaming = value; }

        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "DefaultCompany";
        /// <summary>
        /// This stub always gives true, whereas Unity reports false in the Editor outside Play
        /// mode.
        /// </summary>
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Set by Quit(); a host checks it to stop its frame loop.</summary>
        public static bool isQuitRequested { get; private set; }
        public static int quitExitCode { get; private set; }
        public static event Action quitting;
        public static event Func<bool> wantsToQuit;
        public static void Quit() => Quit(0);
        public static void Quit(int exitCode)
        {
            if (wantsToQuit != null) foreach (Func<bool> f in wantsToQuit.GetInvocationList()) if (!f()) return;
            if (isQuitRequested) return;
            isQuitRequested = true;
            quitExitCode = exitCode;
            EngineLoop.SendApplicationQuit();
            PlayerPrefs.Save();
            quitting?.Invoke();
        }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        internal static void RaiseLog(string msg, string stack, LogType type)
        {
            logMessageReceived?.Invoke(msg, stack, type);
            logMessageReceivedThreaded?.Invoke(msg, stack, type);
        }
    }

    /// <summary>Frame time. EngineLoop.Tick advances it; a host may also set the values directly.</summary>
    public static class Time
    {
        public static float deltaTime { get; set; }
        public static float unscaledDeltaTime { get; set; }
        public static float time { get; set; }
        public static float unscaledTime { get; set; }
        public static float timeSinceLevelLoad { get; set; }
        /// <summary>Advanced by the frames' deltaTime (unscaled), so runs are repeatable.</summary>
        public static float realtimeSinceStartup { get; set; }
        public static float timeScale { get; set; } = 1f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get; set; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = Math.Min(dt, maximumDeltaTime) * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            Input.BeginFrame();
        }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    /// <summary>A fixed 1920x1080 window unless SetResolution is called.</summary>
    public static class Screen
    {
        static int s_width = 1920, s_height = 1080;
        public static int width => s_width;
        public static int height => s_height;
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        /// <summary>
        /// The size here follows the window set by SetResolution, and the refresh rate is fixed at
        /// 60, whereas Unity reports the display's own current mode.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = s_width, height = s_height, refreshRate = 60 };
        public static void SetResolution(int width, int height, bool fullscreen) { s_width = width; s_height = height; fullScreen = fullscreen; }
    }
}
