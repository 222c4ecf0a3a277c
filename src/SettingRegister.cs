/*
 * Loads every asset tagged "setting" through YooAsset in parallel and caches each one as a
 * ScriptableObject keyed by its asset path, so settings classes can later fetch them
 * synchronously. IsLoadingAll turns true only after all loads finish, and lookups made before then
 * return null.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using YooAsset;

public class SettingRegister
{
    protected static readonly Dictionary<string, ScriptableObject> handlerDict = new();
    public static bool IsLoadingAll = false;

    public static async UniTaskVoid PreLoadAll()
    {
        IsLoadingAll = false;
        var infos = YooAssets.GetAssetInfos("setting");
        List<UniTask> tasks = new List<UniTask>();
        foreach (var info in infos)
        {
            tasks.Add(LoadTable(info));
        }

        await UniTask.WhenAll(tasks);
        IsLoadingAll = true;
        tasks.Clear();
    }

    
    private static async UniTask LoadTable(AssetInfo info)
    {
        var handle = YooAssets.LoadAssetAsync(info);
        await handle.ToUniTask();
        handlerDict[info.AssetPath] = handle.GetAssetObject<ScriptableObject>();
        // The handle is released once the object reference is cached, and later lookups return
        // that cached reference.
        handle.Release();
    }

    public static ScriptableObject GetObject(string path)
    {
        handlerDict.TryGetValue(path, out var obj);
        return obj;
    }

    public static void UnLoad(string path)
    {
        handlerDict.Remove(path);
    }
}
