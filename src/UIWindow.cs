/*
 * A top-level view that owns child widgets keyed by type, either loaded from the asset path in
 * PanelSetting or attached to an existing node. The handles of loaded prefabs stay in handles and
 * are released only when the window dies, which also kills every child. loadingWidgets marks
 * asynchronous loads that are in flight, so a hide requested during a load takes effect when the
 * load finishes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using UIFramework;

using UnityEngine;
using YooAsset;

/// <summary>
/// UI窗口基类
/// 继承的子类不要使用构造函数，构造函数请使用OnInit方法替代
/// </summary>
public abstract class UIWindow : UIBase
{
    /// <summary>
    /// 子窗口字典
    /// </summary>
    internal readonly Dictionary<System.Type, UIWidget> DicChild = new Dictionary<System.Type, UIWidget>();

    /// <summary>
    /// Handles of every widget prefab loaded for this window, kept alive while their instances
    /// exist.
    /// </summary>
    internal readonly List<AssetHandle> handles = new List<AssetHandle>();
    
    /// <summary>
    /// UI显示的层级
    /// </summary>
    public UILayer uiLayer { get; set; }
    
    public bool IsFullView { get; set; }
    
    /// <summary>
    /// 是否是销毁类型,true表示缓存不退出
    /// </summary>
    public bool AutoDestroy { get; set; } = true;
    internal bool isDestroyed;
    public override UIType Type => UIType.Window;


    /// <summary>
    /// 关闭当前界面
    /// </summary>
    protected void ClosePanel()
    {
        UIManager.Instance.Hide(this);
    }
    /// <summary>
    /// 判断当前是否是普通层级或者以下
    /// </summary>
    /// <returns></returns>
    public bool IsEscapeView()
    {
        switch (uiLayer)
        {
            case UILayer.Underlay:
            case UILayer.Overlay:
            case UILayer.Window:
            case UILayer.VideoOpera:
                return true;
            default: return false;
        }
    }

    /// <summary>
    /// A present key means a load is running: its value is the number of the latest show of that
    /// type, or 0 once a hide has cancelled it.
    /// </summary>
    private readonly Dictionary<System.Type, int> loadingWidgets = new Dictionary<System.Type, int>();
    private int loadingNumber;
    private async UniTask<UIWidget> CreateWidgetInstance(System.Type widgetType)
    {
        // An existing widget is reused, so each widget type has at most one instance per window.
        if (DicChild.TryGetValue(widgetType, out var widget))
        {
            return widget;
        }

        var panelConfig = PanelSetting.Instance.GetPanelConfig(widgetType);
        if (panelConfig == null)
        {
            // A widget that is missing from PanelSetting gets no instance; GetPanelConfig has
            // already logged the error.
            return null;
        }
        
        var handle = YooAssets.LoadAssetAsync<GameObject>(panelConfig.assetPath);
        await handle.Task;
        // A show of the same type that started later may have finished first.
        if (DicChild.TryGetValue(widgetType, out widget))
        {
            handle.Release();
            return widget;
        }
        var child = handle.InstantiateSync();
        if (child == null)
        {
            handle.Release();
            return null;
        }
        Util.AcceptQuality(child);
        // The handle is not released here, because the instance made from it lives until the
        // window dies.
        handles.Add(handle);
        
        widget = child.GetComponent<UIWidget>();
        if (widget == null)
        {
            throw new System.Exception("预制体没有挂载继承自UIWindow的脚本" + child.name);
        }
        widget.OwnerWindow = this;
        widget.InnerOnCreate();
        DicChild.Add(widgetType, widget);
        return widget;
    }

    protected async void ShowWidgetAsync<T>(Transform parentTrans, bool visible = true) where T : UIWidget
    {
        var widgetType = typeof(T);
        // A second show for the same type before the first has finished takes the widget over.
        int number = loadingWidgets[widgetType] = ++loadingNumber;
        var widget = await CreateWidgetInstance(widgetType);

        // 0 means HideChildWidget ran during the await, so the new widget is hidden instead of
        // being parented and shown; another number means a later show of this type owns the
        // widget, and no key means that show has already finished.
        if (!loadingWidgets.TryGetValue(widgetType, out var latest) || latest != number)
        {
            if (latest == 0 && loadingWidgets.Remove(widgetType))
            {
                HideChildWidget(widgetType);
            }
            return;
        }
        loadingWidgets.Remove(widgetType);
        // No widget when PanelSetting has no entry for the type or its prefab did not load.
        if (widget == null)
        {
            return;
        }
        // Passing false keeps the prefab's local layout under the new parent instead of preserving
        // its world position.
        widget.transform.SetParent(parentTrans,false);
        widget.InnerOnRefresh();
        if (visible)
        {
            widget.InnerOnShow();
        }
        else
        {
            widget.InnerOnHide();
        }
    }
    
    //拓展方法，可使用节点来显示界面
    protected void ShowWidget<T>(GameObject targetObj, bool visible = true) where T : UIWidget
    {
        var widget = targetObj.GetOrAddComponent<T>();
        var widgetType = typeof(T);

        // The create hook runs only the first time this type is registered; later calls only
        // refresh and then show or hide.
        if (!DicChild.ContainsKey(widgetType))
        {
            widget.OwnerWindow = this;
            widget.InnerOnCreate();
            DicChild.Add(widgetType, widget);
        }
        
        widget.InnerOnRefresh();
        if (visible)
        {
            widget.InnerOnShow();
        }
        else
        {
            widget.InnerOnHide();
        }
    }
    
    /// <summary>
    /// 隐藏子窗口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    protected void HideChildWidget<T>() where T : UIWidget
    {
        HideChildWidget(typeof(T));
    }
    
    /// <summary>
    /// 刷新子窗口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    protected void RefreshWidget<T>() where T : UIWidget
    {
        var widgetType = typeof(T);
        if (!DicChild.TryGetValue(widgetType, out var widget))
        {
            return;
        }
        widget.InnerOnRefresh();
    }
    
    protected void HideChildWidget(System.Type widgetType)
    {
        // Setting the marker to 0 cancels a pending async show, so ShowWidgetAsync hides the widget
        // when it arrives.
        if (loadingWidgets.ContainsKey(widgetType))
        {
            loadingWidgets[widgetType] = 0;
        }
        if (!DicChild.TryGetValue(widgetType, out var widget))
        {
            return;
        }
        widget.InnerOnHide();
    }

    protected internal void InnerOnInit()
    {
        OnInit();
    }

    protected internal void InnerOnCreate()
    {
        OnCreate();
    }

    protected internal void InnerOnRefresh()
    {
        OnRefresh();
    }

    protected internal void InnerOnShow()
    {
        OnShow();
    }

    protected internal void InnerOnHide()
    {
        OnHide();
    }

    protected internal void InnerOnDied()
    {
        OnDied();
    }


    protected override void OnCreate()
    {
        base.OnCreate();
        isDestroyed = false;
        transform.SetAsLastSibling();
    }


    protected override void OnDied()
    {
        base.OnDied();
        List<UIWidget> childs = new List<UIWidget>();
        foreach (var child in DicChild.Values)//需要先进行一次引用拷贝，防止迭代器发生线程安全的错误
        {
            childs.Add(child);
        }

        for (int i = 0; i < childs.Count; i++)
        {
            childs[i].InnerOnDied();
        }

        DicChild.Clear();
        // Prefab handles are released only after every child has died and the dictionary is
        // cleared.
        for (int j = 0; j < handles.Count; j++)
        {
            handles[j].Release();
        }

        handles.Clear();
        Object.Destroy(gameObject);
        // Destroy takes effect at the end of the frame, so isDestroyed is already true while the
        // object still exists for the rest of this frame.
        isDestroyed = true;
    }
}
