/*
 * Represents one play of an effect: it holds the asset path, parent, lifetime and optional owner,
 * gets an instance, and counts its lifetime down. Init and InitUI set the fields and start LoadRes
 * or LoadResUI. These take a parked instance from GameObjectPoolManager, or load and instantiate
 * the asset, then place it and call back. The manager calls Update every frame and reads
 * IsInvalid. It then calls ResetRes to park the instance, or DestroyRes to destroy it and release
 * the handle; both clear the fields so the object can be reused.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using YooAsset;

//特效类
public class PrefabObject
{
    public string mResPath;
    public bool setLayer;
    public bool setUILayer;
    private GameObject mEffectObj;
    private Transform mParentTrans;
    private Vector3 pos;
    private System.Action<GameObject> callBack;
    private bool mIsForever = false; //是否永远显示,会受到UpdateEffect() isInvalid的影响，所以永远显示不等于持续生命等于-1
    /// <summary>
    /// Set only when this play loaded the asset itself; a play that reuses a parked instance leaves
    /// it null after Reset.
    /// </summary>
    private AssetHandle Handle;

    private MonoBehaviour _autoDestroyOwner = null; //引用者必须为 MonoBehaviour 或者派生类
    /// <summary>
    /// Tells "no owner given" apart from "owner given and since destroyed", because in both cases
    /// _autoDestroyOwner compares equal to null.
    /// </summary>
    private bool _hasAutoDestroyOwner;
    public Transform EffectTrans => mEffectObj == null ? null : mEffectObj.transform;

    private float Duration { get; set; }

    /// <summary>
    /// For example, a duration of 2 expires after about two seconds of frames. A duration of -1 or
    /// 0 never expires by time, only when the owner is destroyed.
    /// </summary>
    public bool IsInvalid => (!mIsForever && Duration <= 0) || isOwnerDestroyed == true;

    public int ID { get; private set; } = 0;

    /// <summary>
    ///  对象已经被宿主notNull删除了（natve）就为true 或者没有设置宿主为false
    /// </summary>
    public bool isOwnerDestroyed => _hasAutoDestroyOwner && (_autoDestroyOwner == null);

    //初始化资源
    public void Init(int id, string path, float duration, Transform parent, Vector3 pos, System.Action<GameObject>
        back, MonoBehaviour autoDestroyOwner = null)
    {
        this.ID = id;
        this.mResPath = path;
        this.mParentTrans = parent;
        this.Duration = duration;
        // Any duration at or below zero marks the effect as permanent.
        this.mIsForever = duration <= 0;
        this.pos = pos;
        this.callBack = back;
        _autoDestroyOwner = autoDestroyOwner;
        _hasAutoDestroyOwner = autoDestroyOwner != null;
        LoadRes();
    }

    //加载资源
    private async void LoadRes()
    {
        // A parked instance is reused first, which skips both loading and AcceptQuality.
        GameObject go = GameObjectPoolManager.Spawn(mResPath);
        if (!go)
        {
            var handle = Handle = YooAssets.LoadAssetAsync<GameObject>(mResPath);
            await handle.Task;
            //加载成功 inst
            // A reset, or a reset and a new play, during the load leaves this load behind.
            if (Handle != handle)
                return;
            go = Handle.InstantiateSync();
            if (go == null)
            {
                return;
            }

            Util.AcceptQuality(go);
        }

        go.transform.SetParent(mParentTrans, false);
        // pos is applied as a local position under the parent, after SetParent with
        // worldPositionStays set to false.
        go.transform.localPosition = pos;
        go.transform.localEulerAngles = Vector3.zero;
        //加载完成之后执行回调函数
        callBack?.Invoke(go);
        callBack = null;
        // Stored only after placement, so EffectTrans is null until the load completes.
        mEffectObj = go;
    }

    //播放UI特效 特效层级是在Canvas之下的特效
    /// <summary>
    /// 播放UI特效，特效层级是在Canvas之下的特效
    /// </summary>
    /// <param name="id"></param>
    /// <param name="path"></param>
    /// <param name="duration"></param>
    /// <param name="parent"></param>
    /// <param name="back"></param>
    /// <param name="setLayer">是否设缺UI特效层级</param>
    /// <param name="setUILayer">UI特效所在Layer：
    /// <para>true： EffectUI</para>
    /// <para>false： EffectUIOnTop</para>
    /// </param>
    /// <param name="autoDestroyOwner"></param>
    public void InitUI(int id, string path, float duration, Transform parent, System.Action<GameObject> back,
        bool setLayer, bool setUILayer, MonoBehaviour autoDestroyOwner = null)
    {
        this.ID = id;
        this.setLayer = setLayer;
        this.setUILayer = setUILayer;
        this.mResPath = path;
        this.mParentTrans = parent;
        this.Duration = duration;
        this.mIsForever = duration <= 0;
        this.callBack = back;
        _autoDestroyOwner = autoDestroyOwner;
        _hasAutoDestroyOwner = autoDestroyOwner != null;
        LoadResUI();
    }

    //加载UI资源
    private async void LoadResUI()
    {
        GameObject go = GameObjectPoolManager.Spawn(mResPath);
        if (!go)
        {
            var handle = Handle = YooAssets.LoadAssetAsync<GameObject>(mResPath);
            await handle.Task;
            if (Handle != handle)
                return;
            go = Handle.InstantiateSync();
            if (go == null)
            {
                return;
            }

            Util.AcceptQuality(go);
        }

        //加载完成之后执行回调函数
        if (mParentTrans == null)
        {
            // With no parent, the object is neither placed nor handed to the callback; ResetRes
            // parks it and clears this effect's fields.
            mEffectObj = go;
            ResetRes();
            return;
        }

        go.transform.SetParent(mParentTrans, false);
        // The prefab root must have a RectTransform; it is centred on the parent's anchor.
        go.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        go.transform.localEulerAngles = Vector3.zero;
        if (setLayer)
        {
            // EffectItemAdapter is configured only when setLayer is set, and its flags come
            // straight from setLayer and setUILayer.
            EffectItemAdapter layer = go.GetOrAddComponent<EffectItemAdapter>();
            layer.needSetLayer = setLayer;
            layer.needUIParticle = setUILayer;
        }

        callBack?.Invoke(go);
        callBack = null;
        mEffectObj = go;
    }

    /// <summary>
    /// 更新特效时间
    /// </summary>
    public void Update()
    {
        //它是永远显示的，则不应该更新（不改变Duration）
        if (mIsForever == true)
            return;
        // Time.deltaTime is scaled by Time.timeScale, so the countdown stops while the time scale
        // is zero.
        Duration -= Time.deltaTime;
    }

    private void Reset()
    {
        // ID, Duration and the owner fields are left as they are; the next Init or InitUI
        // overwrites them.
        mResPath = string.Empty;

        setLayer = false;
        setUILayer = false;

        mEffectObj = null;
        mParentTrans = null;
        callBack = null;
        Handle = null;
    }

    public void DestroyRes()
    {
        // Destroys this instance and every parked one for the same path, and releases the handle
        // stored for that path.
        GameObjectPoolManager.Clear(mResPath, mEffectObj);
        // Then releases this play's own handle, if this play loaded the asset itself.
        Handle?.Release();
        Reset();
    }

    //重置资源
    public void ResetRes()
    {
        // Handle is passed so the manager can keep it for the path, while the instance stays
        // loaded for reuse.
        GameObjectPoolManager.Despawn(mResPath, mEffectObj, Handle);
        Reset();
    }
}
