// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent lists of runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _listeners = new List<Delegate>();

        protected void Add(Delegate d)
        {
            if (d != null) _listeners.Add(d);
        }

        // A copy, so that listeners may add or remove listeners while the event runs.
        protected Delegate[] Snapshot() => _listeners.ToArray();

        public void RemoveAllListeners() => _listeners.Clear();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);

        public void Invoke()
        {
            foreach (UnityAction d in Snapshot()) d();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> d in Snapshot()) d(arg0);
        }
    }
}
