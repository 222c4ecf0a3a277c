// Stand-in only: the frame loop that Unity's player runs. One thread; a SynchronizationContext on which every
// await resumes; Tick runs one frame in Unity's order: posted continuations, Start, FixedUpdate, Update, coroutines,
// UniTask waits, timers, tweens, video players, LateUpdate, posted continuations, due destroys. The host and the
// tests drive it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private sealed class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => _posted.Enqueue(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }

        private static readonly ConcurrentQueue<Action> _posted = new ConcurrentQueue<Action>();
        private static readonly List<GameObject> _roots = new List<GameObject>();
        private static readonly List<Component> _ticking = new List<Component>();
        private static readonly List<(Object obj, float at)> _toDestroy = new List<(Object, float)>();
        private static float _fixedTime;

        public static SynchronizationContext Context { get; private set; }

        public static IReadOnlyList<GameObject> Roots => _roots;

        public static void Init()
        {
            Context ??= new MainThreadContext();
            SynchronizationContext.SetSynchronizationContext(Context);
        }

        public static void Post(Action a) => _posted.Enqueue(a);

        public static void Tick(float deltaTime)
        {
            if (Context == null || SynchronizationContext.Current != Context) Init();
            Time.Advance(deltaTime);
            RunPosted();

            var behaviours = _ticking.ToArray();
            foreach (var c in behaviours)
            {
                if (c._isOn && !c._started)
                {
                    c._started = true;
                    Lifecycle.Call(Lifecycle.For(c.GetType()).Start, c);
                }
            }
            _fixedTime += Time.deltaTime;
            // Catch-up is capped at 10 fixed steps a frame, and the next check drops any time left
            // over. Unity instead bounds catch-up through Time.maximumDeltaTime and keeps the
            // remainder for later frames. For example, with a fixedDeltaTime of 0.02, a 0.5 s
            // frame runs 10 FixedUpdates here and discards the rest.
            for (int n = 0; _fixedTime >= Time.fixedDeltaTime && n < 10; n++)
            {
                _fixedTime -= Time.fixedDeltaTime;
                CallOnStarted(behaviours, l => l.FixedUpdate);
            }
            if (_fixedTime >= Time.fixedDeltaTime) _fixedTime = 0f;
            CallOnStarted(behaviours, l => l.Update);

            Guard(CoroutineScheduler.Tick);
            Guard(Cysharp.Threading.Tasks.UniTask.EngineTick);
            Guard(UnityTimer.Timer.EngineTick);
            Guard(() => DG.Tweening.DOTween.EngineTick(deltaTime));
            Guard(Video.VideoPlayer.EngineTick);
            CallOnStarted(_ticking.ToArray(), l => l.LateUpdate);

            RunPosted();
            DestroyDue();
            _ticking.RemoveAll(c => c._destroyed);
        }

        private static void CallOnStarted(Component[] behaviours, Func<Lifecycle, System.Reflection.MethodInfo> pick)
        {
            foreach (var c in behaviours)
            {
                if (c._isOn && c._started) Lifecycle.Call(pick(Lifecycle.For(c.GetType())), c);
            }
        }

        private static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Only what was queued before this call; work posted meanwhile waits for the next drain.
        private static void RunPosted()
        {
            for (int n = _posted.Count; n > 0 && _posted.TryDequeue(out var a); n--) Guard(a);
        }

        private static void DestroyDue()
        {
            var due = _toDestroy.FindAll(e => e.at <= Time.time);
            _toDestroy.RemoveAll(e => e.at <= Time.time);
            foreach (var (obj, _) in due)
            {
                if (obj) obj.DestroyNow();
            }
        }

        internal static void QueueDestroy(Object obj, float at) => _toDestroy.Add((obj, at));

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour && Lifecycle.For(c.GetType()).Ticks) _ticking.Add(c);
        }

        internal static void AddRoot(GameObject go)
        {
            if (!_roots.Contains(go)) _roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => _roots.Remove(go);

        internal static void MoveRootLast(GameObject go)
        {
            if (_roots.Remove(go)) _roots.Add(go);
        }
    }
}
