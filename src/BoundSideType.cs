using UnityEngine;

/// <summary>
/// 碰撞方向
/// 右上/X,Z
/// </summary>
public enum BoundSideType
{
    Top = 0,    // 上
    Buttom,     // 下
    Left,       // 左
    Forward,    // 前
    Right,      // 右
    Back,       // 后
}
