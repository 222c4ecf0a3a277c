/*
 * String-keyed events with zero, one or two arguments. A listener is called only by a Dispatch
 * whose argument types match its own; adding the same listener twice keeps one entry. Dispatch
 * walks a copy of the list, so listeners may add or remove listeners while it runs.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件管理
/// </summary>
public static class EventMgr
{
    /// <summary>
    /// Each name maps to one list that mixes listeners of every arity; a delegate's type decides
    /// which Dispatch overload reaches it.
    /// </summary>
    private static readonly Dictionary<string, List<Delegate>> _listeners = new Dictionary<string, List<Delegate>>();

    #region 添加监听

    public static void AddEventListener(string eventName, Action callback)
    {
        Add(eventName, callback);
    }

    public static void AddEventListener<T>(string eventName, Action<T> callback)
    {
        Add(eventName, callback);
    }

    public static void AddEventListener<T1, T2>(string eventName, Action<T1, T2> callback)
    {
        Add(eventName, callback);
    }

    #endregion

    #region 移除监听

    public static void RemoveEventListener(string eventName, Action callback)
    {
        Remove(eventName, callback);
    }

    public static void RemoveEventListener<T>(string eventName, Action<T> callback)
    {
        Remove(eventName, callback);
    }

    public static void RemoveEventListener<T1, T2>(string eventName, Action<T1, T2> callback)
    {
        Remove(eventName, callback);
    }

    #endregion

    #region 派发

    public static void Dispatch(string eventName)
    {
        // Listeners of another signature fail the as cast and are skipped, so Dispatch(name) never
        // reaches an Action<T> on the same name.
        foreach (Delegate listener in GetListeners(eventName))
        {
            (listener as Action)?.Invoke();
        }
    }

    public static void Dispatch<T>(string eventName, T arg)
    {
        // T comes from the argument: Dispatch(name, 5) reaches Action<int> listeners and skips an
        // Action<long>, whose cast fails.
        foreach (Delegate listener in GetListeners(eventName))
        {
            (listener as Action<T>)?.Invoke(arg);
        }
    }

    public static void Dispatch<T1, T2>(string eventName, T1 arg1, T2 arg2)
    {
        foreach (Delegate listener in GetListeners(eventName))
        {
            (listener as Action<T1, T2>)?.Invoke(arg1, arg2);
        }
    }

    #endregion

    private static void Add(string eventName, Delegate callback)
    {
        // A null callback is dropped, so it never gets into a list.
        if (callback == null)
        {
            return;
        }

        if (!_listeners.TryGetValue(eventName, out List<Delegate> list))
        {
            list = new List<Delegate>();
            _listeners.Add(eventName, list);
        }

        // Delegates compare by target and method, so the same method on the same object registered
        // twice stays one entry.
        if (!list.Contains(callback))
        {
            list.Add(callback);
        }
    }

    private static void Remove(string eventName, Delegate callback)
    {
        if (_listeners.TryGetValue(eventName, out List<Delegate> list))
        {
            // Removing an unknown name or listener does nothing; emptied lists stay in the
            // dictionary.
            list.Remove(callback);
        }
    }

    private static Delegate[] GetListeners(string eventName)
    {
        if (_listeners.TryGetValue(eventName, out List<Delegate> list))
        {
            // Because this is a copy, a listener removed during a dispatch is still called in that
            // pass, and one added then waits for the next.
            return list.ToArray();
        }

        return Array.Empty<Delegate>();
    }
}
