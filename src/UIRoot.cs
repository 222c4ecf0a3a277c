/*
 * The root of all views: a GameObject "UIRoot" kept across scene loads, with one child per UILayer
 * in the enum's order (so a later layer draws above an earlier one), each named after its layer.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    private static UIRoot _instance;

    public static UIRoot Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject("UIRoot");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<UIRoot>();
            }
            return _instance;
        }
    }

    private readonly Dictionary<UILayer, Transform> _layers = new Dictionary<UILayer, Transform>();

    public Camera UICamera { get; private set; }

    /// <summary>
    /// 画布缩放，屏幕按参考分辨率显示时为1
    /// </summary>
    public float scaleFactor { get; private set; } = 1f;

    private void Awake()
    {
        UICamera = gameObject.AddComponent<Camera>();
        foreach (UILayer layer in Enum.GetValues(typeof(UILayer)))
        {
            var layerGo = new GameObject(layer.ToString());
            layerGo.transform.SetParent(transform, false);
            _layers[layer] = layerGo.transform;
        }
    }

    public Transform GetLayer(UILayer layer)
    {
        return _layers[layer];
    }

    /// <summary>
    /// 释放登录前缓存下来、已不显示的界面
    /// </summary>
    public void ReleaseMainUI()
    {
        UIManager.Instance.ReleaseHidden();
    }
}
