// Stand-in for Unity's coroutines and yield instructions: StartCoroutine runs to the first yield at once, then
// EngineLoop steps each routine once a frame. Understood yields: null (next frame), WaitForSeconds (Time.time),
// a nested IEnumerator, another Coroutine, AsyncOperation (isDone), and anything with a bool keepWaiting.
// A routine ends with its owner's destruction or deactivation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds) => _seconds = seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal Func<bool> _wait;
        internal int _resumeFrame;
        internal bool _done;
    }

    // Completes on the main thread; `completed` added after completion runs at once. Yieldable and awaitable.
    public class AsyncOperation : YieldInstruction
    {
        private Action<AsyncOperation> _completed;

        public bool isDone { get; private set; }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone) value?.Invoke(this);
                else _completed += value;
            }
            remove => _completed -= value;
        }

        internal void SetDone()
        {
            if (isDone) return;
            isDone = true;
            var handlers = _completed;
            _completed = null;
            handlers?.Invoke(this);
        }

        public Awaiter GetAwaiter() => new Awaiter(this);

        public readonly struct Awaiter : INotifyCompletion
        {
            private readonly AsyncOperation _op;

            public Awaiter(AsyncOperation op) => _op = op;

            public bool IsCompleted => _op.isDone;
            public void OnCompleted(Action continuation) => _op.completed += _ => continuation();
            public void GetResult() { }
        }
    }

    internal static class CoroutineScheduler
    {
        private static readonly List<Coroutine> _running = new List<Coroutine>();

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { _owner = owner };
            c._stack.Push(routine);
            _running.Add(c);
            Step(c);
            return c;
        }

        public static void Stop(Coroutine c)
        {
            if (c != null) c._done = true;
        }

        public static void Tick()
        {
            foreach (var c in _running.ToArray())
            {
                if (c._done) continue;
                if (c._owner == null || !c._owner.gameObject.activeInHierarchy) c._done = true;
                else if (c._resumeFrame <= Time.frameCount) Step(c);
            }
            _running.RemoveAll(c => c._done);
        }

        public static void Clear() => _running.Clear();

        private static void Step(Coroutine c)
        {
            if (c._wait != null)
            {
                if (c._wait()) return;
                c._wait = null;
            }
            while (!c._done)
            {
                var top = c._stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c._done = true;
                    return;
                }
                if (c._done) return;
                if (!moved)
                {
                    c._stack.Pop();
                    if (c._stack.Count == 0) c._done = true;
                    continue;
                }
                var cur = top.Current;
                c._resumeFrame = Time.frameCount + 1;
                switch (cur)
                {
                    case WaitForSeconds w:
                        float until = Time.time + w._seconds;
                        c._wait = () => Time.time < until;
                        return;
                    case Coroutine other:
                        c._wait = () => !other._done;
                        return;
                    case AsyncOperation op:
                        c._wait = () => !op.isDone;
                        return;
                    case IEnumerator nested:
                        c._stack.Push(nested);
                        continue;
                    case null:
                        return;
                    default:
                        var p = cur.GetType().GetProperty("keepWaiting");
                        if (p != null && p.PropertyType == typeof(bool)) c._wait = () => (bool)p.GetValue(cur);
                        return;
                }
            }
        }
    }
}
