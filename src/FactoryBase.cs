/*
 * Base of the pooled-object factories. The owner supplies the work through events: ONCreate makes
 * a new item, ONGet/ONPush run when an item is handed out or taken back, ONDestroy when an item is
 * taken back into a full pool, and ONLog reports the idle count. Nothing draws from a pool yet, so
 * only the events and the capacity the factories pass are held here.
 */
using System;

public abstract class FactoryBase
{
    protected readonly int Capacity;

    public event Func<APoolGameObjectBase> ONCreate;
    public event Action<APoolGameObjectBase> ONGet;
    public event Action<APoolGameObjectBase> ONPush;
    public event Action<APoolGameObjectBase> ONDestroy;
    public event Action<int> ONLog;

    protected FactoryBase(int capacity)
    {
        Capacity = capacity;
    }
}
