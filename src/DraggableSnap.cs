/*
 * Lets a UI element be dragged and, on release, slides it to the left or right screen edge while
 * keeping it a margin away from the top and bottom. Positions are in canvas units: screen pixels
 * and drag deltas are divided by UIRoot.Instance.scaleFactor. A tap without a drag invokes the
 * callback from SetClickBack, which must be set before the first click.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggableSnap : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    private RectTransform rectTransform;
    private bool wasDragged = false;
    public float snapThreshold = 100f;
    private Action clickBack;
    private Vector2 screenSize;

    private void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        rectTransform.anchorMin = Vector2.zero;
        // Bottom-left anchors make anchoredPosition measure from the screen's lower-left corner,
        // which SnapToEdge relies on.
        rectTransform.anchorMax = Vector2.zero; // 设置锚点为左下角

        screenSize = new Vector2(Screen.width, Screen.height) / UIRoot.Instance.scaleFactor; // 获取屏幕大小
        // Starts docked on the right with no tween.
        SnapToEdge(Edge.Right, false);
    }
    public void SetClickBack(Action clickBack)
    {
        this.clickBack = clickBack;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        wasDragged = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        wasDragged = true;
        rectTransform.anchoredPosition += eventData.delta / UIRoot.Instance.scaleFactor;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!wasDragged)
        {
            clickBack();
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        wasDragged = false;
        // Compares x with half the screen width, for example on a 1080-wide screen an x of 600
        // snaps right.
        if (Mathf.Abs(rectTransform.anchoredPosition.x) < screenSize.x / 2)
        {
            SnapToEdge(Edge.Left);
        }
        else
        {
            SnapToEdge(Edge.Right);
        }
    }

    private enum Edge
    {
        Left,
        Right
    }

    private void SnapToEdge(Edge edge,bool needAni = true)
    {
        Vector2 targetPosition = rectTransform.anchoredPosition;

        switch (edge)
        {
            case Edge.Left:
                targetPosition.x = 0f;
                break;
            case Edge.Right:
                // Subtracting the element width keeps it on screen at the right edge.
                targetPosition.x = screenSize.x - rectTransform.sizeDelta.x;
                break;
        }

        // Clamps y into the range snapThreshold to screen height minus snapThreshold.
        if (targetPosition.y < snapThreshold)
        {
            targetPosition.y = snapThreshold;
        }
        else if (targetPosition.y > screenSize.y - snapThreshold)
        {
            targetPosition.y = screenSize.y - snapThreshold;
        }

        if(needAni)
        {
            rectTransform.DOAnchorPos(targetPosition, 0.1f);
        }
        else
        {
            rectTransform.anchoredPosition = targetPosition;
        }
       
    }
}
