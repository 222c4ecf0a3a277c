/*
 * Runs the nodes of one stage. Nodes are kept in the order they were added; Run and ChangeState
 * enter a node by type, and RunNextNode enters the node added after the given one. After the last
 * node the machine stays idle until it is run again. Only the current node gets SysUpdate.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 流程状态机
/// </summary>
public class StateMachine
{
    private readonly List<IStateNode> _nodes = new List<IStateNode>();
    private IStateNode _curNode;

    /// <summary>
    /// 状态机的拥有者
    /// </summary>
    public object Owner { get; private set; }

    public StateMachine(object owner)
    {
        Owner = owner;
    }

    public void AddNode<T>() where T : IStateNode, new()
    {
        T node = new T();
        node.OnCreate(this);
        _nodes.Add(node);
    }

    /// <summary>
    /// 从指定结点开始运行
    /// </summary>
    public void Run<T>() where T : IStateNode
    {
        ChangeState<T>();
    }

    public void ChangeState<T>() where T : IStateNode
    {
        IStateNode node = _nodes.Find(n => n.GetType() == typeof(T));
        if (node == null)
        {
            Debug.LogError("状态机没有结点：" + typeof(T).Name);
            return;
        }

        Enter(node);
    }

    /// <summary>
    /// 运行下个结点
    /// </summary>
    public void RunNextNode<T>(T node) where T : IStateNode
    {
        int index = _nodes.IndexOf(node);
        if (index >= 0 && index + 1 < _nodes.Count)
        {
            Enter(_nodes[index + 1]);
            return;
        }

        // 最后一个结点结束，状态机空闲
        _curNode?.OnExit();
        _curNode = null;
    }

    public void SysUpdate()
    {
        _curNode?.SysUpdate();
    }

    private void Enter(IStateNode node)
    {
        // The node is current before OnEnter, so a Begin that changes state at once leaves the
        // machine on the node it chose.
        _curNode?.OnExit();
        _curNode = node;
        node.OnEnter();
    }
}
