/*
 * Reuses plain objects per class: GetOrCreate hands back a recycled instance of T or a new one,
 * Recycle keeps an instance for the next GetOrCreate.
 */
using System;
using System.Collections.Generic;

public static class ClassFactory
{
    private static readonly Dictionary<Type, Stack<object>> _pools = new Dictionary<Type, Stack<object>>();

    public static T GetOrCreate<T>() where T : class, new()
    {
        if (_pools.TryGetValue(typeof(T), out Stack<object> pool) && pool.Count > 0)
        {
            return (T)pool.Pop();
        }

        return new T();
    }

    public static void Recycle<T>(T obj) where T : class
    {
        if (obj == null)
        {
            return;
        }

        if (!_pools.TryGetValue(typeof(T), out Stack<object> pool))
        {
            pool = new Stack<object>();
            _pools.Add(typeof(T), pool);
        }

        pool.Push(obj);
    }
}
