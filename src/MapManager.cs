/*
 * Switches scenes by name: it records the name, clears memory through GameMain, then loads the
 * scene through YooAsset in single mode, replacing the scenes already open.
 */
using Cysharp.Threading.Tasks;
using Main;
using UnityEngine;
using UnityEngine.SceneManagement;
using YooAsset;

public class MapManager
{
    public static string curMapName = string.Empty;
    private static SceneHandle sceneHandle;
    public static bool CheckCurMap(string mapName)
    {
        return curMapName == mapName;
    }

    public static UniTask ChangeMapAsync(string mapName)
    {
        // The name is set before loading starts, so CheckCurMap already reports the new map while
        // it loads.
        curMapName = mapName;
        GameMain.Instance.ClearMemory();
        return RequestInstance(mapName);
    }

    static async UniTask RequestInstance(string mapName)
    {
        sceneHandle = YooAssets.LoadSceneAsync(PathConst.GetScenePath(mapName),
              LoadSceneMode.Single,
              LocalPhysicsMode.None,
              false,
              100
              );
        await sceneHandle.Task;
    }
}
