/*
 * Builds pooled objects of type T, where each pooled item pairs a model from ClassFactory with a
 * GameObject from GameObjectFactory for one prefab path. Init stores the path and root and hooks
 * the create, get, push and destroy callbacks on the shared Factory<T> instance. Those callbacks
 * then drive activation, deactivation and recycling.
 */
using UniFramework.Pooling;

public class Factory<T> : FactoryBase where T : APoolGameObjectBase, new()
{
    public static Factory<T> Instance
    {
        get
        {
            return Singleton<Factory<T>>.Instance;
        }
    }


    protected UnityEngine.Transform mRoot;

    protected string mPrefabPath;

    public FactoryBase Init(string prefabPath, UnityEngine.Transform root)
    {
        mRoot = root;
        mPrefabPath = prefabPath;
        GameObjectFactory.RegisterAssignRoot(prefabPath, mRoot);

        Factory<T>.Instance.ONCreate += OnCreate;
        Factory<T>.Instance.ONGet += OnEnable;
        Factory<T>.Instance.ONPush += OnDisable;
        Factory<T>.Instance.ONDestroy += OnDestroy;
        Factory<T>.Instance.ONLog += OnLog;
        return Factory<T>.Instance;
    }

    public T OnCreate()
    {
        T model = ClassFactory.GetOrCreate<T>();
        UnityEngine.GameObject gameObject = GameObjectFactory.GetOrCreate(mPrefabPath);
        model.setObj(gameObject);
        return model;
    }

    private void OnEnable(APoolGameObjectBase item)
    {
        item.OnActive();
    }

    private void OnDisable(APoolGameObjectBase item)
    {
        item.UnActive();
    }

    private void OnDestroy(APoolGameObjectBase item)
    {
        // The GameObject is read before item.OnDestroy, because that call clears the item's
        // reference to it. UnActive runs first so listeners are removed while the object is still
        // set.
        T t = item as T;
        UnityEngine.GameObject gameObject = t.GetGameObject();
        item.UnActive();
        item.OnDestroy();
        ClassFactory.Recycle<T>(t);
        GameObjectFactory.Recycle(gameObject);
    }

    private void OnLog(int count)
    {

    }

    public Factory() : base(1000)
    {

    }
}
