using UnityEngine;

public enum UILayer : sbyte
{
    /// <summary>
    /// 背景层，一般不会有过多的界面
    /// </summary>
    BackGround = 0, 

    /// <summary>
    /// 底层界面
    /// </summary>
    Underlay = 1,

    /// <summary>
    /// 叠加界面
    /// </summary>
    Overlay = 2,

    /// <summary>
    /// 常规界面
    /// </summary>
    Window = 3,

    /// <summary>
    /// 悬浮类界面 活动资讯类
    /// </summary>
    Float = 4,

    /// <summary>
    /// 主界面系统功能界面 （主界面右上角开启一排的方式）
    /// </summary>
    System = 5,

    /// <summary>
    /// 约会台词框
    /// </summary>
    VideoOpera = 6,

    /// <summary>
    /// 顶层界面 如恢复体力
    /// </summary>
    Top=7,
    ChatTask = 8, // 聊天任务提示层；值接在末尾，已有层级的数值不变
};
