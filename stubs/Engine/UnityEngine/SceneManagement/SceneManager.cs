// Stand-in for Unity's UnityEngine.SceneManagement: scenes by name. A Single load destroys the root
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

    public static class SceneManager
    {
        // Stand-in only: what a finished scene load does.
        public static void LoadSceneInternal(string name, bool single)
        {
            if (!single) return;
            foreach (var go in new List<GameObject>(EngineLoop.Roots))
            {
                if (!go._dontDestroyOnLoad) go.DestroyNow();
            }
            Debug.Log("scene loaded: " + name);
        }
    }
}
