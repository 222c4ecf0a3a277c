// Stand-in for Unity's UnityEngine.SceneManagement: one active scene by name. A Single load destroys the root
// objects not kept by DontDestroyOnLoad; the scene content itself is blank (YooAsset calls LoadSceneInternal).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }

    public enum LocalPhysicsMode
    {
        None = 0,
        Physics2D = 1,
        Physics3D = 2,
    }

    public struct Scene
    {
        internal Scene(string name) => this.name = name;

        public string name { get; }
    }

    public static class SceneManager
    {
        private const string BootScene = "Boot";
        private static Scene _active = new Scene(BootScene);

        public static Scene GetActiveScene() => _active;

        // Stand-in only: what a finished scene load does.
        public static void LoadSceneInternal(string name, bool single)
        {
            if (!single) return;
            foreach (var go in new List<GameObject>(EngineLoop.Roots))
            {
                if (!go._dontDestroyOnLoad) go.DestroyNow();
            }
            _active = new Scene(name);
            Debug.Log("scene loaded: " + name);
        }
    }
}
