/*
 * Rolls the child RectTransforms downward in a loop like a reel, moving each child back to the top
 * once it passes the lowest position, and brings it to rest with a chosen child in place.
 * StartMove sets speed, round count and callbacks; FixedUpdate then moves every child each physics
 * step. A round is counted whenever the end child wraps. After the last round the speed decays to
 * endSpeed, and the end child is eased onto its stop position, optionally overshooting and
 * springing back. Positions are then reset before endCallBack runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ConveyerBeltMove : MonoBehaviour
{
    [Tooltip("滚动类型, Down表示停止的时候处在最底下,目前只限于只显示一个的情况 Center表示停止的时候处在正中间")]
    public ConveyerBeltMoveType moveType;
    /// <summary>
    /// Rounds completed since StartMove or ContineMove; one round is one wrap of the end child.
    /// </summary>
    private int tempTimes = 0;
    [Tooltip("每个item的高度，没有设置会自动计算")]
    public float itemHeight = 0;
    /// <summary>
    /// Children in hierarchy order, collected once in Awake; SetEndIndex and everyyCallBack use
    /// indices into this list.
    /// </summary>
    private List<RectTransform> moveTargets = new List<RectTransform>();
    private float m_speedmove = 100;
    private int maxTimes = 10;
    /// <summary>
    /// Floor that the speed decays to while stopping.
    /// </summary>
    private float endSpeed = 100;

    private Vector2 endPos;
    /// <summary>
    /// Child that must rest at y 0 when the roll ends.
    /// </summary>
    private int endIndex;

    private bool isMoving;
    private bool isStop;

    /// <summary>
    /// 最后结束的时候是否超过最终位置并回弹
    /// </summary>
    [Tooltip("最后结束的时候是否超过最终位置并回弹")]
    public bool isSpringBack = true;

    private bool isStartSpringBack;
    private float springBackHeight = 30;
    private Vector2 springBackPos;

    /// <summary>
    /// Set when a roll has finished; TargetMove then does nothing until StartMove or ContineMove
    /// clears it.
    /// </summary>
    private bool isRest;

    /// <summary>
    /// Divisor for the arrival threshold speed/offsetValue; Init sets it to half an item.
    /// </summary>
    private float offsetValue;
    private void Awake()
    {
        foreach (Transform item in transform)
        {
            moveTargets.Add(item.GetComponent<RectTransform>());
        }

        Init();
        ResetMoveTargetPosition();
    }

    /// <summary>
    /// itemHeight falls back to the first child's height, or 0 with no children, and the
    /// spring-back overshoot is half an item. endPos is the y at which a child wraps. For Center
    /// with height 100, 3 children give -(2)*100/2-100 = -200, and 4 children give -4*100/2 = -200.
    /// </summary>
    private void Init()
    {
        itemHeight = (itemHeight == 0) ? ((moveTargets.Count > 0) ? moveTargets[0].rect.height : 0) : itemHeight;
        springBackHeight = itemHeight * 0.5f;

        switch (moveType)
        {
            case ConveyerBeltMoveType.Down:
                endIndex= 0;
                endPos = new Vector2(0,-itemHeight);
                springBackPos = new Vector2(0, -springBackHeight);
                break;
            case ConveyerBeltMoveType.Center:
                float targetY = -(moveTargets.Count - 1) * itemHeight / 2 - itemHeight;
                if(moveTargets.Count % 2 == 0)
                {
                    targetY = -moveTargets.Count * itemHeight / 2;
                }
                endPos = new Vector2(0, targetY);
                springBackPos = new Vector2(0, -springBackHeight);
                break;
        }
        offsetValue = itemHeight / 2;
    }

    /// <summary>
    /// 获取滚动的UI列表
    /// </summary>
    /// <returns></returns>
    public List<RectTransform> GetMoveTargets()
    {
        return moveTargets;
    }

    /// <summary>
    /// 设置结束的时候下标位置
    /// </summary>
    /// <param name="index"></param>
    public void SetEndIndex(int index)
    {
        endIndex = index;
        endIndex = Mathf.Clamp(endIndex, 0, moveTargets.Count-1);
    }

    /// <summary>
    /// 设置偏移量
    /// </summary>
    /// <param name="value"></param>
    public void SetOffetValue(int value)
    {
        // Values of 0 or below become 1, so itemHeight is never divided by zero; e.g. height 100
        // and value 4 give an offset of 25.
        if(value <= 0)
        {
            value = 1;
        }
        offsetValue = itemHeight/value;
    }

    /// <summary>
    /// 开始
    /// </summary>
    /// <param name="_speedmove"></param>
    /// <param name="_lastcallBack"></param>
    /// <param name="_maxTimes"></param>
    /// <param name="_everyRoundCallBack"></param>
    /// <param name="_endCallBack"></param>
    public void StartMove(float _speedmove, Action _lastcallBack = null,int _maxTimes = 5, Action<int> _everyRoundCallBack = null, Action _endCallBack = null)
    {
        // Clears every state flag, stores the callbacks and puts the children back in their rest
        // layout before FixedUpdate starts moving them. Speed is in units per second, applied per
        // fixed step.
        isRest = false;
        isContinue = false;
        m_speedmove = _speedmove;
        maxTimes = _maxTimes;
        lastcallBack = _lastcallBack;
        everyyCallBack = _everyRoundCallBack;
        endCallBack = _endCallBack;
        tempTimes = 0;
        isStartSpringBack = false;
        isMoving = true;
        isStop = false;
        ResetMoveTargetPosition();
        startTime = DateTime.Now;
    }

    /// <summary>
    /// 继续滚动
    /// </summary>
    /// <param name="_speedmove"></param>
    /// <param name="_addTimes"></param>
    public void ContineMove(float _speedmove,int _addTimes = 5)
    {
        // Keeps the callbacks and current positions, adds rounds to the total and restarts the
        // round count from 0. The end child must therefore wrap up to the new total again before
        // stopping.
        isContinue = true;
        m_speedmove = _speedmove;
        maxTimes += _addTimes;
        tempTimes = 0;
        isMoving = true;
        isStop = false;
        isRest = false;
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void StopMove()
    {
        // Stops at once without easing: both callbacks run and the children jump back to their
        // rest layout.
        isStop = true;
        isMoving = false;
        lastcallBack?.Invoke();
        endCallBack?.Invoke();
        ResetMoveTargetPosition();
    }
    /// <summary>
    /// 开始停止
    /// </summary>
    private void StartStopMove()
    {
        isStop = true;
    }


    private float GetMoveTime()
    {
        float time = 0;
        if(tempTimes == 0)
        {
            time += itemHeight / (m_speedmove * Time.fixedDeltaTime);
            time += (maxTimes - 2) * ((itemHeight * moveTargets.Count) / (m_speedmove * Time.fixedDeltaTime));
        }
        else
        {
            time += (maxTimes - 1) * ((itemHeight * moveTargets.Count) / (m_speedmove * Time.fixedDeltaTime));
        }
        time += (itemHeight * moveTargets.Count) / ((m_speedmove + endSpeed) / 2 * Time.fixedDeltaTime);
        return time / (1.0f / Time.fixedDeltaTime);
    }
    /// <summary>
    /// 是否继续
    /// </summary>
    private bool isContinue;
    private Action lastcallBack;
    private Action<int> everyyCallBack;
    private Action endCallBack;

    private DateTime startTime;
    private void FixedUpdate()
    {
        // While stopping, speed falls by 20 per fixed step down to endSpeed; e.g. from 1000 it
        // reaches 100 after 45 steps.
        if (isStop)
        {
            m_speedmove -= 20;
            if (m_speedmove < endSpeed)
            {
                m_speedmove = endSpeed;
            }
        }

        if (!isMoving)
            return;

        for (int i = 0; i < moveTargets.Count; i++)
        {
            TargetMove(moveTargets[i]);
        }
    }


    /// <summary>
    /// 重置移动目标位置
    /// </summary>
    private void ResetMoveTargetPosition()
    {
        // Down stacks the children upward from y 0, starting at endIndex and wrapping through the
        // list. Center stacks the first half plus one upward from 0 and places the rest below. For
        // example, 3 children of height 100 with endIndex 0 sit at 0, 100 and -100, and 4 children
        // sit at 0, 100, 200 and -100.
        switch (moveType)
        {
            case ConveyerBeltMoveType.Down:
                int tempIndex = endIndex;
                for (int i = 0; i < moveTargets.Count; i++)
                {
                    moveTargets[tempIndex].anchoredPosition = new Vector2(0, i * itemHeight);
                    tempIndex++;
                    if (tempIndex >= moveTargets.Count)
                    {
                        tempIndex = 0;
                    }
                }
                break;
            case ConveyerBeltMoveType.Center:
                int tempIndex1 = endIndex;
                int yPosIndex = 0;
                int downHalfIndex = moveTargets.Count/2;
                for (int i = 0; i < moveTargets.Count; i++)
                {
                    if (i <= downHalfIndex)
                    {
                        moveTargets[tempIndex1].anchoredPosition = new Vector2(0, i * itemHeight);
                    }
                    else
                    {
                        moveTargets[tempIndex1].anchoredPosition = new Vector2(0, -(downHalfIndex - (moveTargets.Count % 2==0 ? 1 : 0) - (yPosIndex++)) * itemHeight);
                    }
                    tempIndex1++;
                    if (tempIndex1 >= moveTargets.Count)
                    {
                        tempIndex1 = 0;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 移动目标
    /// </summary>
    /// <param name="moveTarget"></param>
    private void TargetMove(RectTransform moveTarget)
    {
        // Called once per child per fixed step. In the normal phase the child moves toward endPos;
        // the stop and spring-back phases finish the roll.
        if (isRest)
            return;
        if (isStartSpringBack)
        {
            // Spring-back phase: every child drifts toward the slot above the current highest, at
            // a speed lerped from 80 to 120 with fixedDeltaTime as the factor. The roll finishes
            // when the end child is within speed/offsetValue of y 0; e.g. speed 100 and height 100
            // give 100/50 = 2 units.
            float moveSpeed = Mathf.Lerp(80, 120, Time.fixedDeltaTime);
            float currentHighest = GetCurrentHighest();
            Vector2 finalPos = new Vector2(0, currentHighest + itemHeight);
            moveTarget.anchoredPosition = Vector2.MoveTowards(moveTarget.anchoredPosition, finalPos, moveSpeed * Time.fixedDeltaTime);
            if (moveTarget == moveTargets[endIndex])
            {
                if (Vector2.Distance(moveTarget.anchoredPosition, Vector2.zero) < (m_speedmove/offsetValue))
                {
                    isMoving = false;
                    isStop = false;
                    isRest = true;
                    ResetMoveTargetPosition();
                    isStartSpringBack = false;
                    endCallBack?.Invoke();
                }
            }
            return;
        }
        moveTarget.anchoredPosition = Vector2.MoveTowards(moveTarget.anchoredPosition, endPos, Time.fixedDeltaTime * m_speedmove);

        Vector2 targetPos = Vector2.zero;
        // While stopping, the end child aims at springBackPos (half an item below 0) when
        // overshoot is on, or at 0 otherwise. On arrival it either enters spring-back or ends the
        // roll at once.
        if (isStop)
        {
            if (isSpringBack)
            {
                targetPos = springBackPos;
            }
            if (moveTargets[endIndex] == moveTarget)
            {
                if (Vector2.Distance(moveTarget.anchoredPosition, targetPos) < (m_speedmove / offsetValue))
                {
                    if (isSpringBack)
                    {
                        moveTarget.anchoredPosition = springBackPos;
                        isStartSpringBack = true;
                    }
                    else
                    {
                        isMoving = false;
                        isStop = false;
                        isRest = true;
                        moveTarget.anchoredPosition = Vector2.zero;
                        ResetMoveTargetPosition();
                        isStartSpringBack = false;
                        endCallBack?.Invoke();
                    }
                }
            }

        }

        // A child that reaches endPos is moved to one item above the highest child, so the reel
        // stays gapless. Only the end child's wrap counts a round, and only when maxTimes is
        // positive, so maxTimes -1 rolls until stopped.
        if (moveTarget.anchoredPosition.y <= endPos.y || Vector2.Distance(moveTarget.anchoredPosition, endPos) < 1)
        {
            float currentHighest = GetCurrentHighest();
            moveTarget.anchoredPosition = new Vector2(0, (currentHighest + itemHeight));
            if (moveTarget == moveTargets[endIndex]&&maxTimes > 0)
            {
                tempTimes++;
                // Reaching maxTimes starts deceleration and fires lastcallBack then, before the
                // reel settles.
                if (tempTimes >= maxTimes)
                {
                    StartStopMove();
                    lastcallBack?.Invoke();
                }
            }

            // everyyCallBack gets the wrapped child's index only while fewer than maxTimes-1
            // rounds are done, or when looping forever. With 5 rounds the labels stop changing
            // once 4 rounds are counted.
            if(tempTimes < (maxTimes - 1 ) || maxTimes == -1)
            {
                everyyCallBack?.Invoke(moveTargets.IndexOf(moveTarget));
            }
        }
    }


    /// <summary>
    /// 获取当前最高的Y值
    /// </summary>
    /// <returns></returns>
    private float GetCurrentHighest()
    {
        // Starts at 0, so the result is never below 0 even if every child sits lower.
        float highest = 0;
        foreach (var item in moveTargets)
        {
            if (item.anchoredPosition.y > highest)
            {
                highest = item.anchoredPosition.y;
            }
        }
        return highest;
    }
}
