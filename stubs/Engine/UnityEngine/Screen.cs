// Stand-in for Unity's UnityEngine.Screen, ScreenOrientation, SystemInfo and QualitySettings: a fixed portrait
// screen of 720x1280, this machine's description, and a remembered quality level.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>
    /// The screen is a fixed 720x1280 portrait and there are four quality levels, whereas Unity
    /// reports the real screen and the project's quality levels.
    /// </summary>
    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
    }

    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
        public static ScreenOrientation orientation => ScreenOrientation.Portrait;
        public static Rect safeArea => new Rect(0f, 0f, width, height);
    }

    public static class SystemInfo
    {
        public static string deviceModel => RuntimeInformation.OSArchitecture + " PC";
        public static string deviceName => Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string graphicsDeviceName => "Null Device";
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
    }

    public static class QualitySettings
    {
        private const int Levels = 4;
        private static int _level = Levels - 1;

        public static int GetQualityLevel() => _level;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) =>
            _level = Mathf.Clamp(index, 0, Levels - 1);
    }
}
