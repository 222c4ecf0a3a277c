/*
 * Keeps one GameObjectPool per asset path and remembers which pool each handed-out object came
 * from, so callers only deal in paths and objects. GetOrCreate and GetOrCreateAsync find or
 * register the pool for a path, take an instance from it and record the object in _objectPoolDict.
 * Recycle looks that record up, removes it and returns the object to its pool. initialize should
 * run first, because a pool registered before it gets a null defaultRoot and builds its own root
 * instead. All state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using YooAsset;

/// <summary>
/// GameObjectFactory用来创建新的GameObject和初始化GameObjectPool，维护和缓存其所生成的GameObject与相应的GameObjectPool的关系。
/// </summary>
public class GameObjectFactory
{
    /// <summary>
    /// Shared parent for pools that are not given their own root; it stays null until initialize
    /// runs.
    /// </summary>
    public static Transform defaultRoot = null;

    /// <summary>
    /// Pool per asset path. Register, RegisterAssignRoot and RegisterAsync add entries, and
    /// FindPrefab drops entries whose template is gone.
    /// </summary>
    private static readonly Dictionary<string, GameObjectPool> _poolDict = new Dictionary<string, GameObjectPool>();
    /// <summary>
    /// Maps each handed-out object to its pool; an entry exists only between GetOrCreate and
    /// Recycle.
    /// </summary>
    private static readonly Dictionary<GameObject, GameObjectPool> _objectPoolDict = new Dictionary<GameObject, GameObjectPool>();

    #region 静态方法

    //初始化默认的对象池根节点
    public static void initialize()
    {
        // Repeated calls keep the first root.
        if (defaultRoot == null)
        {
            defaultRoot = new GameObject("~root").transform;
            GameObject.DontDestroyOnLoad(defaultRoot);
        }
    }


    /// <summary>
    /// 注册路径，获取GameObject的方法
    /// <para>1.注册路径(如果已经注册过,不会覆盖) </para>
    /// <para>2.预设的路径 </para>
    /// <para>3.不需要预先从背包获取相应的预设, </para>
    /// <para>4.只需要用这种方法来注册和创建gameobject， </para>
    /// <para>5.当需要再次获取这个gameobject时不需要再次创建对象池，只需要用GetOrCreate方法就行 </para>
    /// </summary>
    /// <param name="path">资源路径</param>
    /// <returns></returns>
    public static GameObjectPool Register(string path, string rootName = null)
    {
        GameObjectPool pool;
        // An existing pool is returned as is, so a second call can't change its root.
        if (_poolDict.TryGetValue(path, out pool))
        {
            return pool;
        }

        pool = new GameObjectPool();
        _poolDict[path] = pool;
        // An empty rootName uses defaultRoot. Any other value passes null, which makes the pool
        // build its own root, so the text of rootName is not used.
        pool.Init(path, string.IsNullOrEmpty(rootName) ? defaultRoot : null);

        return pool;
    }

   
    /// <summary>
    /// 注册路径，获取GameObject的方法，赋予指定根节点
    /// <para>1.注册路径(如果已经注册过,不会覆盖) </para>
    /// <para>2.预设的路径 </para>
    /// <para>3.不需要预先从背包获取相应的预设, </para>
    /// <para>4.只需要用这种方法来注册和创建gameobject， </para>
    /// <para>5.当需要再次获取这个gameobject时不需要再次创建对象池，只需要用GetOrCreate方法就行 </para>
    /// </summary>
    /// <param name="path">资源路径</param>
    /// <returns></returns>
    public static GameObjectPool RegisterAssignRoot(string path, Transform root = null)
    {
        GameObjectPool pool;
        if (_poolDict.TryGetValue(path, out pool))
        {
            return pool;
        }
        pool = new GameObjectPool();
        _poolDict[path] = pool;
        // A null root falls back to defaultRoot, which is itself null before initialize.
        pool.Init(path, root != null ? root : defaultRoot);

        return pool;
    }

    /// <summary>
    /// 异步 注册路径，获取GameObject的方法
    /// <para>1.注册路径(如果已经注册过,不会覆盖) </para>
    /// <para>2.预设的路径 </para>
    /// <para>3.不需要预先从背包获取相应的预设, </para>
    /// <para>4.只需要用这种方法来注册和创建gameobject， </para>
    /// <para>5.当需要再次获取这个gameobject时不需要再次创建对象池，只需要用GetOrCreate方法就行 </para>
    /// </summary>
    /// <param name="path">资源路径</param>
    /// <returns></returns>
    public static async UniTask<GameObjectPool> RegisterAsync(string path, string rootName = null)
    {
        if (_poolDict.TryGetValue(path, out var pool))
        {
            Debuger.LogError("已经注册过的路径,不需要重复注册 path=" + path);
            return pool;
        }

        // The pool is stored before the await. A call for the same path made during loading finds
        // this pool instead of starting a second load.
        _poolDict[path] = pool = new GameObjectPool();
        await pool.InitAsync(path, string.IsNullOrEmpty(rootName) ? defaultRoot : null);
        return pool;
    }

    public static GameObjectPool RegisterAndPreLoad(string path, int count, string rootName = null)
    {
        var pool = Register(path, rootName);
        // Preloading runs in the background, so the pool is returned before its instances exist.
        pool.PreLoad(count);
        return pool;
    }

    /// <summary>
    /// 获取GameObject的方法
    /// <para>1.当需要再次获取这个gameobject时不需要再次创建对象池，只需要用GetOrCreate方法就行 </para>
    /// </summary>
    /// <param name="path">资源路径</param>
    /// <returns></returns>
    public static GameObject GetOrCreate(string path)
    {
        GameObject go = null;
        if (!_poolDict.TryGetValue(path, out GameObjectPool pool))
        {
            // Register stores the new pool in _poolDict.
            pool = Register(path);
        }

        go = pool.GetOrCreate();
        // Uses indexer assignment rather than Add, so an object handed out again after recycling
        // just overwrites its entry.
        _objectPoolDict[go] = pool;
        return go;
    }

    /// <summary>
    /// 获取GameObject的方法
    /// <para>1.当需要再次获取这个gameobject时不需要再次创建对象池，只需要用GetOrCreate方法就行 </para>
    /// </summary>
    /// <param name="path">资源路径</param>
    /// <returns></returns>
    public static async UniTask<GameObject> GetOrCreateAsync(string path)
    {
        GameObject go = null;
        if (!_poolDict.TryGetValue(path, out GameObjectPool pool))
        {
            pool = await RegisterAsync(path);
        }

        // No explicit store is needed here, because RegisterAsync has already put the pool in
        // _poolDict.
        go = pool.GetOrCreate();
        _objectPoolDict[go] = pool;
        return go;
    }


    public static void Recycle(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        GameObjectPool pool;
        // Objects not taken through GetOrCreate have no entry; they are logged and left untouched.
        if (!_objectPoolDict.TryGetValue(go, out pool))
        {
            Debuger.LogError(go.name + "不是通过对象池生成对象，回收失败!!!");
            return;
        }

        //从路径字典中删除物体与路径的关系
        _objectPoolDict.Remove(go);

        pool.Recycle(go);
    }


    public void RecycleAll()
    {
        // Keys are copied first because the loop removes entries from _objectPoolDict while iterating.
        List<GameObject> gameObjects = new List<GameObject>(_objectPoolDict.Keys);

        for (int i = gameObjects.Count - 1; i >= 0; i--)
        {
            var go = gameObjects[i];
            // Objects already destroyed compare equal to null under Unity and are skipped, so
            // their entries remain in _objectPoolDict.
            if (go == null)
            {
                continue;
            }

            var pool = _objectPoolDict[go];
            _objectPoolDict.Remove(go);
            pool.Recycle(go);
        }

        gameObjects.Clear();
    }

    //查找对象池，一定确定已经预先注册
    public static GameObject FindPrefab(string resPath)
    {
        GameObject prefab = null;

        // An unregistered path returns null without registering it.
        if (_poolDict.TryGetValue(resPath, out GameObjectPool pool))
        {
            prefab = pool.GetPrefab();
            // The pool has no template, so its entry is dropped and a later GetOrCreate registers
            // a fresh pool for the path.
            if (prefab == null)
            {
                _poolDict.Remove(resPath);
                return null;
            }
        }

        return prefab;
    }



    #endregion
}
