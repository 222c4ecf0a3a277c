/*
 * Helpers for views: binding clicks, toggles and pointer events with the click sound, creating
 * children from a template, parenting pooled objects, and getting or adding components.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

public static class UIUtility
{
    private static Vector2 _clickPosition;

    #region 事件绑定

    /// <summary>
    /// 绑定按钮点击，isPlaySound为true时点击播放soundName
    /// </summary>
    public static void BindButtonClick(GameObject go, Action callback, string soundName = SoundConst.SE_Click,
        bool isPlaySound = true)
    {
        var button = go.GetOrAddComponent<UnityEngine.UI.Button>();
        // Binding again replaces the old callback instead of adding a second one.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            OnClicked(go, isPlaySound ? soundName : null);
            callback();
        });
    }

    /// <summary>
    /// 绑定按钮点击，点击时把param传给回调
    /// </summary>
    public static void BindButtonClick(GameObject go, Action<string> callback, string param)
    {
        BindButtonClick(go, () => callback(param));
    }

    public static void BindToggleClick(AsToggle toggle, Action<bool> callback, string soundName)
    {
        toggle.onValueChanged.RemoveAllListeners();
        toggle.onValueChanged.AddListener(isOn =>
        {
            // Only the toggle that turns on sounds; the one a group turns off stays silent.
            OnClicked(toggle.gameObject, isOn ? soundName : null);
            callback(isOn);
        });
    }

    /// <summary>
    /// 绑定点击事件，回调带点击的对象和事件数据
    /// </summary>
    public static void BindClickEvent(GameObject go, Action<GameObject, PointerEventData> callback)
    {
        EventTriggerListener.Get(go).onClick = callback;
    }

    /// <summary>
    /// 绑定按下、抬起、拖拽等事件
    /// </summary>
    public static void BindUIEvent(GameObject go, EventTriggerType type, Action<BaseEventData> callback)
    {
        var entry = new EventTrigger.Entry { eventID = type };
        entry.callback.AddListener(eventData => callback(eventData));
        go.GetOrAddComponent<EventTrigger>().triggers.Add(entry);
    }

    private static void OnClicked(GameObject go, string soundName)
    {
        // The clicked object's position stands for where the pointer was.
        _clickPosition = go.transform.position;
        if (!string.IsNullOrEmpty(soundName))
        {
            SoundMgr.Instance.PlayAudioAsync(soundName, SoundType.UI);
        }
    }

    /// <summary>
    /// 最近一次按钮点击的屏幕位置
    /// </summary>
    public static Vector2 GetButtonClickPosition()
    {
        return _clickPosition;
    }

    #endregion

    #region 节点

    /// <summary>
    /// 以prefab为模板在parent下创建子节点
    /// </summary>
    public static GameObject CreateChild(GameObject prefab, Transform parent)
    {
        return CreateChild(prefab, parent, Vector3.zero);
    }

    public static GameObject CreateChild(GameObject prefab, Transform parent, Vector3 localPosition)
    {
        var go = Object.Instantiate(prefab, parent);
        go.transform.localPosition = localPosition;
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static T CreateItem<T>(GameObject prefab, Transform parent) where T : Component
    {
        return CreateChild(prefab, parent).GetOrAddComponent<T>();
    }

    /// <summary>
    /// 挂到root下，保持本地坐标
    /// </summary>
    public static void Attach(Transform root, GameObject go)
    {
        go.transform.SetParent(root, false);
    }

    /// <summary>
    /// 不在root下时才挂过去
    /// </summary>
    public static void TryAttach(Transform root, GameObject go, bool worldPositionStays)
    {
        if (go.transform.parent != root)
        {
            go.transform.SetParent(root, worldPositionStays);
        }
    }

    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        var component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    #endregion
}
