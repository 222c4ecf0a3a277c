/*
 * Base for pooled scene objects: it holds the GameObject and its Transform and guards activation
 * with isEnable, so OnActive and UnActive each run only on a real state change. Activation shows
 * the object, calls OnEnable, then adds listeners; deactivation undoes these steps in reverse
 * order.
 */
using UnityEngine;

public abstract class APoolGameObjectBase : IGameObject,IEvent
{
    private bool isEnable = false;
    public int OnlyID { get;  protected set; }
    private GameObject m_gameobj;
    private Transform Trans;
    public abstract string PrefabPath { get;}
    protected bool IsActive
    {
        get
        {
            return m_gameobj.activeSelf;
        }
        set
        {
            // After OnDestroy clears the object, setting IsActive does nothing.
            if (null != m_gameobj)
            {
                m_gameobj.SetActiveEX(value);
            }
        }
    }

    public virtual void setObj(GameObject gameObject)
    {
        m_gameobj = gameObject;
        // The Transform is cached once here, so GetTransform needs no lookup.
        Trans = gameObject.transform;
    }

    public virtual void OnDestroy()
    {
        // Factory reads the GameObject and calls UnActive before this, since the references are
        // gone afterwards.
        OnlyID = -1;
        m_gameobj = null;
        Trans = null;
    }

    public void OnActive()
    {
        if (!isEnable)
        {
            isEnable = true;
            IsActive = true;
            OnEnable();
            AddEventListener();
        }
    }

    public void UnActive()
    {
        if (isEnable)
        {
            isEnable = false;
            RemoveEventListener();
            OnDisable();
            IsActive = false;
        }
    }

    public GameObject GetGameObject()
    {
        return m_gameobj;
    }

    public Transform GetTransform()
    {
        return Trans;
    }

    public void Attach(Transform root)
    {
        UIUtility.Attach(root, m_gameobj);
    }

    public virtual void OnDisable(){

    }

    public virtual void OnEnable() { 
    
    }

    public virtual void AddEventListener() { 
    
    }

    public virtual void RemoveEventListener() { 
    
    }
}
