/*
 * Moves moveTarget through posList with linear easing, each leg taking moveTime seconds, then
 * deactivates this object. Enabling it again kills any running tween and restarts from the first
 * point, so three points give two legs and four seconds at the default.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PosMove : MonoBehaviour
{
    public Transform moveTarget;
    public List<Transform> posList;
    public float moveTime = 2;

    private int posIndex = 0;
    private Tween moveTween;

    private void OnEnable()
    {
        ClearMoveTween();
        StartMove();
    }

    private void StartMove()
    {
        if (posList.Count <= 0)
        {
            return;
        }
        posIndex = 0;
        moveTarget.position = posList[0].position;
        MoveToNext();
    }

    private void MoveToNext()
    {
        posIndex++;
        if (posIndex >= posList.Count)
        {
            gameObject.SetActive(false);
            return;
        }
        moveTween = moveTarget.DOMove(posList[posIndex].position, moveTime).SetEase(Ease.Linear);
        // Chains the next leg when this one completes.
        moveTween.onComplete = MoveToNext;
    }

    private void ClearMoveTween()
    {
        if (moveTween != null)
        {
            moveTween.Kill();
            moveTween = null;
        }
    }

    private void OnDestroy()
    {
        ClearMoveTween();
    }
}
