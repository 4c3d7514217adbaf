// Stand-in for the Unity engine: Time, Input, KeyCode, Debug, Handheld, Application and
// ScreenCapture. Plain state only: the frame step is fixed, the phone's vibration is counted and a
// screenshot is a blank placeholder image.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float smoothDeltaTime => deltaTime;
        internal static float time => frameCount * deltaTime;
        internal static int frameCount;
    }

    public enum KeyCode { Q = 113 }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => Driver.keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Driver.Print(message?.ToString());
    }

    public static class Handheld
    {
        /// <summary>How many times the phone was asked to vibrate.</summary>
        public static int vibrations;
        public static void Vibrate() => vibrations++;
    }

    public static class Application
    {
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ar-boss-battle")).FullName;
    }

    public static class ScreenCapture
    {
        /// <summary>A 1x1 transparent PNG, the blank placeholder for what the renderer would capture.</summary>
        static readonly byte[] blankImage = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

        public static void CaptureScreenshot(string filename) => File.WriteAllBytes(filename, blankImage);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The current scene is replaced by the named one at the end of this frame.</summary>
        public static void LoadSceneAsync(string sceneName) => Driver.sceneToLoad = sceneName;
    }
}
