// Stand-in for YooAsset's SceneHandle: on completion asks the engine stand-in's SceneManager to switch to the
// scene named after the location's file stem (scenes are not files).
using System.IO;
using UnityEngine.SceneManagement;

namespace YooAsset
{
    public sealed class SceneHandle : HandleBase
    {
        private readonly LoadSceneMode _mode;

        internal SceneHandle(string location, LoadSceneMode mode)
        {
            SceneName = Path.GetFileNameWithoutExtension(location);
            _mode = mode;
        }

        public string SceneName { get; }

        internal override void Load()
        {
            SceneManager.LoadSceneInternal(SceneName, _mode == LoadSceneMode.Single);
        }
    }
}
