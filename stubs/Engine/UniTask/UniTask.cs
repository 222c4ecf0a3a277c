// Stand-in for Cysharp's UniTask: an awaitable struct over System.Threading.Tasks.Task. Continuations resume
// through the SynchronizationContext that EngineLoop.Init installs; delays and frame waits are checked once a
// frame in EngineTick against UnityEngine.Time (engine time, not wall-clock).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    /// <summary>
    /// Backed by a Task, so one value can be awaited, converted or passed to WhenAll more than
    /// once, unlike the library's UniTask, which allows a single await.
    /// </summary>
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        private readonly Task _task;

        internal UniTask(Task task)
        {
            _task = task;
        }

        public Task AsTask() => _task ?? Task.CompletedTask;

        public Awaiter GetAwaiter() => new Awaiter(AsTask());

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly Task _task;

            internal Awaiter(Task task)
            {
                _task = task;
            }

            public bool IsCompleted => _task.IsCompleted;

            public void GetResult() => _task.GetAwaiter().GetResult();

            public void OnCompleted(Action continuation) => _task.GetAwaiter().OnCompleted(continuation);

            public void UnsafeOnCompleted(Action continuation) => _task.GetAwaiter().UnsafeOnCompleted(continuation);
        }

        #region Factories

        public static UniTask FromCanceled(CancellationToken cancellationToken = default) =>
            new UniTask(Task.FromCanceled(cancellationToken.IsCancellationRequested ? cancellationToken : new CancellationToken(true)));

        public static UniTask WhenAll(IEnumerable<UniTask> tasks) =>
            new UniTask(Task.WhenAll(tasks.Select(t => t.AsTask()).ToArray()));

        #endregion

        #region Engine-time waits

        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false,
            PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            // A negative delay completes at the next tick here, where UniTask throws
            // ArgumentOutOfRangeException; 500 ms becomes 0.5 s and ends at the first tick whose
            // elapsed engine time reaches it.
            float seconds = (float)(millisecondsDelay / 1000.0);
            float start = ignoreTimeScale ? Time.unscaledTime : Time.time;
            return Wait(() => (ignoreTimeScale ? Time.unscaledTime : Time.time) - start >= seconds, cancellationToken);
        }

        public static UniTask DelayFrame(int delayFrameCount, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update,
            CancellationToken cancellationToken = default)
        {
            int target = Time.frameCount + delayFrameCount;
            return Wait(() => Time.frameCount >= target, cancellationToken);
        }

        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update,
            CancellationToken cancellationToken = default)
        {
            return Wait(predicate, cancellationToken);
        }

        public static UniTask WaitWhile(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update,
            CancellationToken cancellationToken = default)
        {
            return Wait(() => !predicate(), cancellationToken);
        }

        private sealed class PendingWait
        {
            public Func<bool> Ready;
            public CancellationToken Token;
            public TaskCompletionSource<bool> Source;
            public Action Then;
        }

        private static List<PendingWait> _waits = new List<PendingWait>();
        private static List<PendingWait> _checking = new List<PendingWait>();

        private static UniTask Wait(Func<bool> ready, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return FromCanceled(cancellationToken);
            }
            var source = new TaskCompletionSource<bool>();
            _waits.Add(new PendingWait { Ready = ready, Token = cancellationToken, Source = source });
            return new UniTask(source.Task);
        }

        /// <summary>Runs the action on the main thread at the first engine tick of a later frame.</summary>
        internal static void RunNextFrame(Action action)
        {
            int frame = Time.frameCount;
            _waits.Add(new PendingWait { Ready = () => Time.frameCount > frame, Then = action });
        }

        /// <summary>Called once a frame by EngineLoop.Tick: finishes every wait whose condition now holds.</summary>
        public static void EngineTick()
        {
            if (_waits.Count == 0)
            {
                return;
            }
            // Waits added while this runs (by resumed code) are checked on the next tick.
            List<PendingWait> current = _waits;
            _waits = _checking;
            _checking = current;
            foreach (PendingWait wait in current)
            {
                if (wait.Token.IsCancellationRequested)
                {
                    wait.Source?.TrySetCanceled(wait.Token);
                    continue;
                }
                try
                {
                    if (!wait.Ready())
                    {
                        _waits.Add(wait);
                        continue;
                    }
                    wait.Source?.TrySetResult(true);
                    wait.Then?.Invoke();
                }
                catch (Exception e)
                {
                    if (wait.Source == null || !wait.Source.TrySetException(e))
                    {
                        Debug.LogException(e);
                    }
                }
            }
            current.Clear();
        }

        #endregion
    }
}
