/*
 * A state node for the city game loop: Begin and End do nothing, and each SysUpdate moves the
 * machine past this node only after IsComplete becomes true.
 */
using UnityEngine;

/// <summary>
/// 游戏循环模式
/// </summary>
public class CityGameNode : AStateNode
{
    protected override void Begin()
    {
    }

    protected override void End()
    {
    }

    public override void SysUpdate()
    {
        if (IsComplete)
        {
            _machine.RunNextNode<CityGameNode>(this);
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
}
