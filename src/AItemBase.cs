/*
 * Base for list items: Init caches the RectTransform, index holds the item's position or filter
 * index, and baseView can point at the owning view.
 */
using DebugSystem;
using UnityEngine;
using UnityEngine.UI;
using UIFramework;

/// <summary>
/// Item基类
/// </summary>
public abstract class AItemBase : MonoBehaviour , IItemBase
{
    public int index;
    protected internal RectTransform RectTrans;

    public virtual void Init()
    {
        RectTrans = this.gameObject.GetComponent<RectTransform>();
    }
    
    public virtual bool IsActive
    {
        get { return this.gameObject.activeInHierarchy; }
        set { this.gameObject.SetActiveEX(value); }
    }

    public virtual void Refresh() { }

    public virtual void Refresh<T>(T data) { }

    public virtual void Refresh<T>(T data, int index)
    {
        // The index is stored before the single-argument Refresh runs, so overrides can already
        // read it.
        this.index = index;
        Refresh<T>(data);
    }

    public virtual void Destory()
    {
        Object.Destroy(this.gameObject);
    }

    public virtual void ResetUI() { }

    public void SetActive(bool active)
    {
        this.gameObject.SetActiveEX(active);
    }
    
    public UIBase baseView = null;
}
