/*
 * Opens and closes windows. A window is found in PanelSetting by its full type name, loaded from
 * the entry's asset path and placed under the UIRoot layer the entry names. Opening runs OnInit
 * and OnCreate the first time, then OnBind, OnRefresh and OnShow, and dispatches PanelCreated;
 * showing an open window again only refreshes it with the new data. Closing runs OnHide and
 * OnUnbind, then OnDied when the window is destroyed (autoDestroy, or a forced destroy), and
 * dispatches PanelClosed. A window that is not destroyed stays cached and is reused. A window
 * asked to close while Show is still running its hooks closes once Show is done.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using YooAsset;

namespace UIFramework
{
    public class UIManager
    {
        private static UIManager _instance;
        public static UIManager Instance => _instance ??= new UIManager();

        /// <summary>
        /// 已创建的界面（显示中或缓存中）
        /// </summary>
        private readonly Dictionary<Type, UIWindow> _windows = new Dictionary<Type, UIWindow>();

        /// <summary>
        /// 显示中的界面，按打开顺序
        /// </summary>
        private readonly List<UIWindow> _showList = new List<UIWindow>();

        /// <summary>
        /// 正在加载的界面类型
        /// </summary>
        private readonly HashSet<Type> _loadingTypes = new HashSet<Type>();

        /// <summary>
        /// Show 进行中的界面：值为期间是否要求了关闭（在 Show 结束时关闭）
        /// </summary>
        private readonly Dictionary<UIWindow, bool> _opening = new Dictionary<UIWindow, bool>();

        /// <summary>
        /// 最上层的界面：层级最高的，同层取最后打开的
        /// </summary>
        public UIWindow CurrentPanel
        {
            get
            {
                UIWindow current = null;
                foreach (var window in _showList)
                {
                    if (current == null || window.uiLayer >= current.uiLayer)
                    {
                        current = window;
                    }
                }
                return current;
            }
        }

        public async UniTask<T> Show<T>(object data = null) where T : UIWindow
        {
            var type = typeof(T);
            // A second Show during the load waits for that load instead of making another instance.
            if (_loadingTypes.Contains(type))
            {
                await UniTask.WaitWhile(() => _loadingTypes.Contains(type));
            }

            if (!_windows.TryGetValue(type, out var window) || window == null)
            {
                window = await CreateWindow(type, data);
                if (window == null)
                {
                    return null;
                }
                _opening[window] = false;
                // In the same step as OnBind: no frame, and so no answer to what OnCreate asked for, comes between them.
                window.InnerOnCreate();
                _windows[type] = window;
                _loadingTypes.Remove(type);
            }

            _opening.TryAdd(window, false);
            window.UserData = data;
            bool isOpening = !_showList.Contains(window);
            if (isOpening)
            {
                window.InnerOnBind();
            }
            window.InnerOnRefresh();
            window.InnerOnShow();
            window.transform.SetAsLastSibling();
            _showList.Remove(window);
            _showList.Add(window);
            if (isOpening)
            {
                EventMgr.Dispatch<Type>(UIEvent.Panel_Created, type);
            }
            if (_opening.Remove(window, out bool hideAsked) && hideAsked)
            {
                Hide(window);
            }
            return (T)window;
        }

        private async UniTask<UIWindow> CreateWindow(Type type, object data)
        {
            var panelConfig = PanelSetting.Instance.GetPanelConfig(type);
            if (panelConfig == null)
            {
                return null;
            }

            _loadingTypes.Add(type);
            var handle = YooAssets.LoadAssetAsync<GameObject>(panelConfig.assetPath);
            await handle.Task;
            var go = handle.InstantiateSync();
            Util.AcceptQuality(go);
            go.transform.SetParent(UIRoot.Instance.GetLayer(panelConfig.uiLayer), false);

            var window = go.GetComponent(type) as UIWindow;
            if (window == null)
            {
                _loadingTypes.Remove(type);
                throw new Exception("预制体没有挂载继承自UIWindow的脚本" + go.name);
            }
            window.uiLayer = panelConfig.uiLayer;
            window.IsFullView = panelConfig.isFullView;
            window.AutoDestroy = panelConfig.autoDestroy;
            // The window's own handle is released with its widgets' handles when it dies.
            window.handles.Add(handle);
            window.UserData = data;
            window.InnerOnInit();
            return window;
        }

        /// <summary>
        /// 关闭界面，isDestroy为true时即使是缓存界面也销毁
        /// </summary>
        public void Hide<T>(bool isDestroy = false) where T : UIWindow
        {
            if (TryGet<T>(out var window))
            {
                Hide(window, isDestroy);
            }
        }

        public void Hide(UIWindow window, bool isDestroy = false)
        {
            if (window != null && _opening.ContainsKey(window))
            {
                _opening[window] = true;
                return;
            }
            if (window == null || !_showList.Remove(window))
            {
                return;
            }
            var type = window.GetType();
            window.InnerOnHide();
            window.InnerOnUnbind();
            if (isDestroy || window.AutoDestroy)
            {
                _windows.Remove(type);
                window.InnerOnDied();
            }
            EventMgr.Dispatch<Type>(UIEvent.Panel_Closed, type);
        }

        /// <summary>
        /// 关闭所有界面，excepts中的除外
        /// </summary>
        public void HideAll(params Type[] excepts)
        {
            HideAll(new List<Type>(excepts));
        }

        public void HideAll(List<Type> excepts)
        {
            // Top first; the copy lets Hide change the list.
            var shows = new List<UIWindow>(_showList);
            for (int i = shows.Count - 1; i >= 0; i--)
            {
                if (!excepts.Contains(shows[i].GetType()))
                {
                    Hide(shows[i]);
                }
            }
        }

        public T Get<T>() where T : UIWindow
        {
            return Get(typeof(T)) as T;
        }

        public UIWindow Get(Type type)
        {
            _windows.TryGetValue(type, out var window);
            return window;
        }

        public bool TryGet<T>(out T window) where T : UIWindow
        {
            window = Get<T>();
            return window != null;
        }

        /// <summary>
        /// 播放剧情视频时隐藏底层界面（主界面），让背景层的视频露出来，结束时恢复
        /// </summary>
        public void ShowVideo(bool isShow)
        {
            UIRoot.Instance.GetLayer(UILayer.Underlay).gameObject.SetActive(!isShow);
        }

        /// <summary>
        /// 销毁所有界面，包括缓存的
        /// </summary>
        public void Release()
        {
            var shows = new List<UIWindow>(_showList);
            for (int i = shows.Count - 1; i >= 0; i--)
            {
                Hide(shows[i], true);
            }
            ReleaseHidden();
            ShowVideo(false);
        }

        /// <summary>
        /// 销毁缓存着但没有显示的界面
        /// </summary>
        internal void ReleaseHidden()
        {
            var windows = new List<UIWindow>(_windows.Values);
            foreach (var window in windows)
            {
                if (!_showList.Contains(window))
                {
                    _windows.Remove(window.GetType());
                    window.InnerOnDied();
                }
            }
        }
    }
}
