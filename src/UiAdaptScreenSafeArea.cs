/*
 * Fits a RectTransform to the device safe area by turning the safe-area rectangle into normalised
 * anchors, and redoes this whenever the screen orientation changes. Init first stretches the rect
 * over its parent with zero offsets, so the anchors alone decide its bounds.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI 屏幕安全区域适配
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class UiAdaptScreenSafeArea : MonoBehaviour
{
    private RectTransform _rectTrans;
    private ScreenOrientation curOrientation;

    void Start()
    {
        Init();
        AdaptAnchorsValue();
        // Orientation is stored after adapting, so Update reruns only on a change.
        curOrientation = Screen.orientation;
    }

    private void Update()
    {
        if(curOrientation != Screen.orientation)
        {
            AdaptAnchorsValue();
            curOrientation = Screen.orientation;
        }
    }

    #region Methods
    /// <summary>
    /// 初始化设置
    /// </summary>
    private void Init()
    {
        _rectTrans = GetComponent<RectTransform>();
        _rectTrans.anchorMin = Vector2.zero;
        _rectTrans.anchorMax = Vector2.one;
        _rectTrans.anchoredPosition = Vector2.zero;
        _rectTrans.sizeDelta = Vector2.zero;
    }

    /// <summary>
    /// 适配锚点值
    /// </summary>
    private void AdaptAnchorsValue()
    {
        int screenWidth = Screen.width;
        int screenHigh = Screen.height;
        Rect safeArea = Screen.safeArea;
        Vector2 anchors_min = safeArea.position;
        Vector2 anchors_max = safeArea.position + safeArea.size;
        // Pixels become 0 to 1 fractions, for example a 2400-wide screen whose safe area starts at
        // x 120 gives anchorMin.x 0.05.
        anchors_min.x /= screenWidth;
        anchors_min.y /= screenHigh;
        anchors_max.x /= screenWidth;
        anchors_max.y /= screenHigh;
        _rectTrans.anchorMin = anchors_min;
        _rectTrans.anchorMax = anchors_max;
    }
    #endregion
}
