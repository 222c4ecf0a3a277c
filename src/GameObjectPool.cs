/*
 * Holds instances of one prefab loaded by asset path: idle ones wait in a queue under a root
 * transform, and handed-out ones are tracked in a set. Init or InitAsync must run first to load
 * the template. GetOrCreate then takes an idle instance or instantiates a new one and activates
 * it, and Recycle puts a tracked instance back under the root, deactivated. PreLoad fills the
 * queue ahead of time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;
using YooAsset;

/// <summary>
/// GameObjectPool用来批量创建、缓存、重用和销毁其生成的GameObject。
/// </summary>
public class GameObjectPool
{
    #region 成员变量

    /// <summary>
    /// 当前队列中的对象
    /// </summary>
    protected readonly Queue<GameObject> _queue = new Queue<GameObject>();

    /// <summary>
    /// 当前正在使用的对象
    /// </summary>
    protected readonly HashSet<GameObject> useSet = new HashSet<GameObject>();

    /// <summary>
    /// 对象路径
    /// </summary>
    protected string Path;

    /// <summary>
    /// 对象名称
    /// </summary>
    protected string Name;

    /// <summary>
    /// 对象模板
    /// </summary>
    protected GameObject templete;

    /// <summary>
    /// 对象被回收时，先移动至此节点下
    /// </summary>
    protected Transform _root;

    protected AssetHandle loadHandler;

    #endregion

    /// <summary>
    /// DequeueEvent is raised after an instance is marked in use but before it is activated.
    /// EnqueueEvent is raised on recycle, before deactivation.
    /// </summary>
    public event Action<GameObject> DequeueEvent;
    public event Action<GameObject> EnqueueEvent;

    public GameObject GetPrefab()
    {
        return templete;
    }

    #region 初始化方法

    public virtual void Init(string resPath, Transform defaultRoot)
    {
        Path = resPath;
        // Without a shared root, a per-pool root is created. Init leaves Name unset, so such a
        // root gets an empty middle part in its name.
        _root = (defaultRoot != null) ? defaultRoot : CreateRoot();

        // A template that is already present is kept, so calling Init again only changes the path
        // and the root.
        if (templete == null)
        {
            loadHandler = YooAssets.LoadAssetSync<GameObject>(Path);
            templete = loadHandler.GetAssetObject<GameObject>();
        }
    }

    public virtual async UniTask InitAsync(string resPath, Transform defaultRoot)
    {
        Path = resPath;
        // For example, a path ending in "Effects/Spark.prefab" gives the Name "Spark".
        Name = System.IO.Path.GetFileNameWithoutExtension(resPath);
        _root = (defaultRoot != null) ? defaultRoot : CreateRoot();
        if (templete == null)
        {
            loadHandler = YooAssets.LoadAssetAsync<GameObject>(Path);
            await loadHandler.ToUniTask();
            templete = loadHandler.GetAssetObject<GameObject>();
            Debuger.Log("[对象池] [预制体] " + templete.name + " 加载完成!!!");
        }
    }

    public void PreLoad(int count)
    {
        // Fire-and-forget: the caller does not wait for the instances to be created.
        PreLoadAssets(count).Forget();
    }

    private CancellationTokenSource source;

    public async UniTask PreLoadAssets(int num)
    {
        // Each call replaces the previous token source.
        source = new CancellationTokenSource();
        for (int i = 0; i < num; i++)
        {
            if (source == null || source.IsCancellationRequested)
            {
                break;
            }

            // Preloaded instances keep the template's active state; they are not deactivated here.
            GameObject go = OnCreate();
            _queue.Enqueue(go);
            // Waits 25 ms after every fifth extra instance, so instantiation is spread over
            // several frames. For num = 12 it pauses after i = 5 and after i = 10.
            if (i > 0 && i % 5 == 0)
                await UniTask.Delay(25, false, PlayerLoopTiming.Update, source.Token);
        }
    }

    #endregion

    private Transform CreateRoot()
    {
        // The root is kept across scene loads, so pooled instances survive scene changes.
        GameObject root = new GameObject("~" + Name + ".pool");
        GameObject.DontDestroyOnLoad(root);
        return root.transform;
    }

    #region 创建

    private GameObject OnCreate()
    {
        // Without a template, null is returned, and GetOrCreate passes that null on.
        if (templete == null)
        {
            Debug.LogError("[对象池] 游戏物体池未初始化, 请通过 GameObjectFactory.Register 进行初始化, Name=" + Name);
            return null;
        }

        GameObject go = GameObject.Instantiate(templete, _root);
        return go;
    }

    public void Log()
    {
        Debuger.LogError($"{Name} 当前在使用个数：{useSet.Count}, 池内剩余个数：{_queue.Count}");
    }

    #endregion

    #region 回收与获取

    public GameObject GetOrCreate()
    {
        // First in, first out: the longest-idle instance is reused first, and a new one is
        // instantiated only when the queue is empty.
        GameObject go = _queue.Count > 0 ? _queue.Dequeue() : OnCreate();

        useSet.Add(go);

        DequeueEvent?.Invoke(go);

        ObjectUtility.SetActiveEX(go, true);
        return go;
    }

    public void Recycle(GameObject obj)
    {
        // Only instances currently in useSet are accepted, so recycling twice or recycling a
        // foreign object does nothing.
        if (useSet.Remove(obj))
        {
            //回收之前将obj设置为_root的子节点
            UIUtility.TryAttach(_root, obj, true);
            _queue.Enqueue(obj);
            EnqueueEvent?.Invoke(obj);
            ObjectUtility.SetActiveEX(obj, false);
        }
    }

    #endregion
}
