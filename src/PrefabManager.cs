/*
 * Plays timed prefab effects and tracks them by integer ID. The extension methods forward a
 * MonoBehaviour's call to PrefabManager.Instance and pass the behaviour as owner. PlayEffct and
 * PlayUIEffct turn an effect name into an asset path, take a PrefabObject from ClassFactory, start
 * its load and add it to mEffectList. Update counts each effect down every frame; once an effect
 * expires or its owner is destroyed, Update parks its instance in GameObjectPoolManager and
 * returns the PrefabObject to ClassFactory. Instance is set in Awake, so the manager must exist
 * before the extensions are used.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using YooAsset;

public static class PrefabLoadExtensions
{
    #region effect

    /// <summary>
    /// World-space variant: pos becomes the local position under parent, and destroying the
    /// behaviour ends the effect.
    /// </summary>
    public static int AttachEffect(this MonoBehaviour behaviour, EffectType effectType, string effectName,
        Vector3 pos, float duration = -1, Transform parent = null, System.Action<GameObject> back = null)
    {
        return PrefabManager.Instance.PlayEffct(effectType, effectName, pos, duration, parent, back,
            behaviour);
    }

    /// <summary>
    /// UI variant: the effect sits at the parent's anchor with zero rotation; PlayUIEffct decides
    /// the layer flags.
    /// </summary>
    public static int AttachEffect(this MonoBehaviour behaviour, EffectType effectType, string effectName,
        Transform parent, float duration = -1, System.Action<GameObject> back = null, bool setLayer = false,
        bool setUILayer = false)
    {
        return PrefabManager.Instance.PlayUIEffct(effectType, effectName, parent, duration, back, behaviour, setLayer,
            setUILayer);
    }

    #endregion
}


public class PrefabManager : MonoBehaviour
{
    public static PrefabManager Instance { get; private set; }
    private int mID = 0;

    /// <summary>
    /// Pre-increment makes the first ID 1, so 0 and negative values never name an effect;
    /// RecycleEff and DestroyEffect rely on that.
    /// </summary>
    private int NextID => ++mID;


    private List<PrefabObject> mEffectList = new List<PrefabObject>();

    /// <summary>
    /// The parent of effects played without one, made by the first such PlayEffct.
    /// </summary>
    private GameObject mEffectRoot;


    private void Awake()
    {
        // The last manager to run Awake becomes Instance.
        Instance = this;
    }

    private void Update()
    {
        // Walks backwards so RemoveAt doesn't shift entries that have not been visited yet.
        for (int i = mEffectList.Count - 1; i >= 0; i--)
        {
            PrefabObject effObj = mEffectList[i];
            //更新特效时间
            effObj.Update();
            //检查是否生存周期结束
            if (effObj.IsInvalid)
            {
                //回收特效
                effObj.ResetRes();
                if (effObj.isOwnerDestroyed)
                {
                    effObj.DestroyRes();
                }

                // The PrefabObject goes back to ClassFactory, so a later Init can give it a new
                // ID.
                ClassFactory.Recycle(effObj);
                mEffectList.RemoveAt(i);
            }
        }
    }

    #region 特效逻辑

    public int PlayEffct(EffectType effectType, string effectName, Vector3 pos, float duration = -1,
        Transform parent = null, System.Action<GameObject> back = null, MonoBehaviour autoDestroyOwner = null)
    {
        int id = NextID;
        var effect = ClassFactory.GetOrCreate<PrefabObject>();
        string mResName = "";
        // Any type other than item resolves through the effect path.
        switch (effectType)
        {
            case EffectType.effect:
                mResName = PathConst.GetEffectPath(effectName);
                break;
            case EffectType.item:
                mResName = PathConst.GetItemPath(effectName);
                break;
            default:
                mResName = PathConst.GetEffectPath(effectName);
                break;
        }

        // Without a parent, the "EffectRoot" object, which survives scene loads, becomes the
        // parent; the first such call creates it.
        if (parent == null)
        {
            if (mEffectRoot == null)
            {
                mEffectRoot = new GameObject("EffectRoot");
                DontDestroyOnLoad(mEffectRoot);
            }
            parent = mEffectRoot.transform;
        }

        // Init starts an asynchronous load, so the ID is returned before the object exists; back
        // runs once the object is placed.
        effect.Init(id, mResName, duration, parent, pos, back,
            autoDestroyOwner);
        mEffectList.Add(effect);
        return id;
    }

    /// <summary>
    /// 播放UI特效
    /// </summary>
    /// <param name="effectType"></param>
    /// <param name="effectName"></param>
    /// <param name="parent"></param>
    /// <param name="duration"></param>
    /// <param name="back"></param>
    /// <param name="autoDestroyOwner"></param>
    /// <param name="setLayer"></param>
    /// <param name="setUILayer">是否是UI Canvas Layer ，当setLayer和setUILayer都为false时，特效将使用默认Layer</param>
    /// <returns></returns>
    public int PlayUIEffct(EffectType effectType, string effectName, Transform parent, float duration = -1,
        System.Action<GameObject> back = null, MonoBehaviour autoDestroyOwner = null, bool setLayer = false,
        bool setUILayer = false)
    {
        int id = NextID;
        var effect = ClassFactory.GetOrCreate<PrefabObject>();
        string mResName = "";
        switch (effectType)
        {
            case EffectType.effect:
                mResName = PathConst.GetEffectPath(effectName);
                break;
            case EffectType.item:
                mResName = PathConst.GetItemPath(effectName);
                break;
            default:
                mResName = PathConst.GetEffectPath(effectName);
                break;
        }

        // Regular effects always get the layer adapter, while item prefabs keep the caller's
        // setLayer.
        if (effectType == EffectType.effect)
        {
            setLayer = true;
        }
        // parent is not checked here; a null parent stops the load before the object is placed or
        // passed to back.
        effect.InitUI(id, mResName, duration, parent, back,setLayer, setUILayer, autoDestroyOwner);
        mEffectList.Add(effect);
        return id;
    }

    #region 手动回收特效

    //通过UniqueID获取特效物体
    public PrefabObject GetEffectObj(int effectID)
    {
        PrefabObject curEff = null;
        // Returns null when the ID is unknown or has already ended. The effect's EffectTrans also
        // stays null until its load finishes.
        for (int i = mEffectList.Count - 1; i >= 0; i--)
        {
            if (mEffectList[i].ID == effectID)
            {
                curEff = mEffectList[i];
                break;
            }
        }

        return curEff;
    }

    //根据ID回收特效
    public void RecycleEff(int effectID)
    {
        if (effectID <= 0)
            return;
        for (int i = mEffectList.Count - 1; i >= 0; i--)
        {
            PrefabObject effObj = mEffectList[i];
            if (effObj.ID == effectID)
            {
                // Removed from the list before the reset, so Update won't process it again; its
                // instance is parked in GameObjectPoolManager for reuse.
                mEffectList.RemoveAt(i);
                effObj.ResetRes();
                ClassFactory.Recycle(effObj);
                break;
            }
        }
    }

    public void DestroyEffect(int effectID)
    {
        if (effectID <= 0)
            return;
        for (int i = mEffectList.Count - 1; i >= 0; i--)
        {
            PrefabObject effObj = mEffectList[i];
            if (effObj.ID == effectID)
            {
                mEffectList.RemoveAt(i);
                // Unlike RecycleEff, this destroys the instance along with every idle instance for
                // the same path, and releases the path's handle.
                effObj.DestroyRes();
                ClassFactory.Recycle(effObj);
                break;
            }
        }
    }

    public void DestroyEffectAll()
    {
        for (int i = mEffectList.Count - 1; i >= 0; i--)
        {
            PrefabObject effObj = mEffectList[i];
            mEffectList.RemoveAt(i);
            effObj.DestroyRes();
            ClassFactory.Recycle(effObj);
        }

        mEffectList.Clear();
        // IDs restart at 1, so an ID handed out before this call can match a new effect.
        mID = 0;
    }

    #endregion

    #endregion
}
