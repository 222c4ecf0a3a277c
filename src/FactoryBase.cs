/*
 * Pool of pooled scene objects with a fixed capacity. The owner supplies the work through events:
 * ONCreate makes a new item, ONGet/ONPush run when an item is handed out or taken back, ONDestroy
 * when an item is taken back into a full pool, and ONLog reports the idle count after each change.
 */
using System;
using System.Collections.Generic;

public abstract class FactoryBase
{
    private readonly int _capacity;
    private readonly Stack<APoolGameObjectBase> _idle = new Stack<APoolGameObjectBase>();

    public event Func<APoolGameObjectBase> ONCreate;
    public event Action<APoolGameObjectBase> ONGet;
    public event Action<APoolGameObjectBase> ONPush;
    public event Action<APoolGameObjectBase> ONDestroy;
    public event Action<int> ONLog;

    protected FactoryBase(int capacity)
    {
        _capacity = capacity;
    }

    public APoolGameObjectBase Get()
    {
        APoolGameObjectBase item = _idle.Count > 0 ? _idle.Pop() : ONCreate?.Invoke();
        if (item != null)
        {
            ONGet?.Invoke(item);
        }

        ONLog?.Invoke(_idle.Count);
        return item;
    }

    public void Push(APoolGameObjectBase item)
    {
        if (_idle.Count < _capacity)
        {
            ONPush?.Invoke(item);
            _idle.Push(item);
        }
        else
        {
            ONDestroy?.Invoke(item);
        }

        ONLog?.Invoke(_idle.Count);
    }
}
