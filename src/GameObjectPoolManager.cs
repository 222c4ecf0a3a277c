/*
 * Keeps a static, path-keyed store of idle effect instances under one hidden root, together with
 * the asset handle each path was loaded with. Despawn parks an instance. Spawn hands one back, or
 * returns null so the caller loads the asset itself. Clear and ClearAll destroy the instances and
 * release the handles. initialize must run before any Spawn or Despawn, since both return early
 * when there is no root.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using YooAsset;

public class GameObjectPoolManager
{
    //根节点
    private static GameObject mRootGo;

    //存放对象池，按寻址路径区分
    private static Dictionary<string, Queue<GameObject>> mPath2GoDict = new();
    private static Dictionary<string, AssetHandle> mPath2HandlesDict = new();

    public static void initialize()
    {
        mRootGo = new GameObject("GameObjectPool");
        // An inactive root hides every parked child without touching each child's own active flag.
        mRootGo.SetActive(false);
        mRootGo.transform.position = new Vector3(10000, 10000, 10000); //坐标设置一下，不会在界面显示出来
        GameObject.DontDestroyOnLoad(mRootGo);
    }

    public static GameObject Spawn(string pathName)
    {
        if (!mRootGo)
            return null;
        if (!mPath2GoDict.TryGetValue(pathName, out var queue))
        {
            return null;
        }

        if (queue.Count <= 0)
        {
            return null;
        }

        // The object is not reparented here; it stays under the hidden root until the caller moves
        // it.
        return queue.Dequeue();
    }

    public static void Despawn(string pathName, GameObject go, AssetHandle loadHandle)
    {
        if (string.IsNullOrEmpty(pathName) || !go || !mRootGo)
            return;
        if (!mPath2GoDict.TryGetValue(pathName, out var queue))
        {
            queue = new Queue<GameObject>();
            mPath2GoDict.Add(pathName, queue);
        }

        // One handle is kept per path and holds the asset; another handle for the same path is
        // released.
        mPath2HandlesDict.TryGetValue(pathName, out var keptHandle);
        if (keptHandle == null)
            mPath2HandlesDict[pathName] = loadHandle;
        else if (keptHandle != loadHandle)
            loadHandle?.Release();
        queue.Enqueue(go);
        // Passing false keeps the local transform values; the next user sets its own position and
        // rotation.
        go.transform.SetParent(mRootGo.transform, false);
    }

    public static void Clear(string pathName, GameObject go)
    {
        // The given object is destroyed as well, even if it was never queued.
        Object.Destroy(go);
        if (mPath2GoDict.TryGetValue(pathName, out var queue))
            foreach (var o in queue)
            {
                Object.Destroy(o);
            }

        mPath2GoDict.Remove(pathName);

        if (mPath2HandlesDict.TryGetValue(pathName, out var handle))
        {
            // Releases the single handle kept for the path by Despawn.
            handle.Release();
        }

        mPath2HandlesDict.Remove(pathName);
    }


    public static void ClearAll()
    {
        foreach (var kv in mPath2GoDict)
        {
            foreach (var go in kv.Value)
                Object.Destroy(go);
            kv.Value.Clear();
        }

        mPath2GoDict.Clear();
        foreach (var kv in mPath2HandlesDict)
        {
            kv.Value.Release();
        }

        mPath2HandlesDict.Clear();
    }
}
