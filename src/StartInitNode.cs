/*
 * Initializes the object pooling system and completes at once, so the first SysUpdate moves the
 * machine to its next node.
 */
using UnityEngine;
using DG.Tweening;
using Framework;
using UIFramework;
///<summary>
///初始化所有单例
///游戏的第一个状态显示封面
///</summary>
public class StartInitNode : AStateNode
{
    protected override void Begin()
    {
        UniFramework.Pooling.UniPooling.Initalize();
        IsComplete = true;
    }

    public override void SysUpdate()
    {
        if(IsComplete)
        {
            _machine.RunNextNode<StartInitNode>(this);
        }
    }
}
