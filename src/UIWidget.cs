/*
 * A child view owned by a UIWindow; the window drives its lifecycle through the Inner methods,
 * which forward to the UIBase hooks.
 */
using System;
using UnityEngine;
using UIFramework;

/// <summary>
/// 窗口组件
/// </summary>
public abstract class UIWidget : UIBase
{
    public override UIType Type => UIType.Widget;
    public UIWindow OwnerWindow { get; set; }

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

    protected override void OnDied()
    {
        base.OnDied();
        // Dying destroys the widget's GameObject after the base hook has run.
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
