// Stand-in for Unity's UnityEngine.Application: persistentDataPath (GAME_DATA_PATH or <base>/persistent),
// OpenURL only logs the address, Quit raises `quitting` for the host to end.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static event Action quitting;

        public static bool isPlaying => true;

        public static string persistentDataPath
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                var path = string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "persistent") : env;
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url) => Debug.Log($"OpenURL: {url}");

        public static void Quit() => quitting?.Invoke();
    }
}
