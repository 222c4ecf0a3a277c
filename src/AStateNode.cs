/*
 * Base of the state nodes. OnEnter clears IsComplete, adds listeners and calls Begin; OnExit
 * removes listeners and calls End. The base SysUpdate hands over to the next node once IsComplete
 * is set; nodes that override it advance themselves through RunNextNode.
 */

/// <summary>
/// 状态结点基类
/// </summary>
public abstract class AStateNode : IStateNode
{
    protected StateMachine _machine;

    /// <summary>
    /// 结点是否完成
    /// </summary>
    public bool IsComplete { get; protected set; }

    public virtual void OnCreate(StateMachine machine)
    {
        _machine = machine;
    }

    public void OnEnter()
    {
        IsComplete = false;
        AddEventListener();
        Begin();
    }

    public void OnExit()
    {
        RemoveEventListener();
        End();
    }

    public virtual void SysUpdate()
    {
        if (IsComplete)
        {
            _machine.RunNextNode(this);
        }
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void LateUpdate()
    {
    }

    protected virtual void Begin()
    {
    }

    protected virtual void End()
    {
    }

    public virtual void AddEventListener()
    {
    }

    public virtual void RemoveEventListener()
    {
    }
}
