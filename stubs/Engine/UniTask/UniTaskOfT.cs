// Stand-in for Cysharp's UniTask<T>: an awaitable struct over Task<T>; converts implicitly to UniTask.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    /// <summary>
    /// Backed by a Task&lt;T&gt;, so it may be awaited or converted more than once, unlike the
    /// library's UniTask&lt;T&gt;, which allows one await.
    /// </summary>
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        private readonly Task<T> _task;

        internal UniTask(Task<T> task)
        {
            _task = task;
        }

        public Task<T> AsTask() => _task ?? Task.FromResult(default(T));

        public Awaiter GetAwaiter() => new Awaiter(AsTask());

        public static implicit operator UniTask(UniTask<T> task) => new UniTask(task.AsTask());

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly Task<T> _task;

            internal Awaiter(Task<T> task)
            {
                _task = task;
            }

            public bool IsCompleted => _task.IsCompleted;

            public T GetResult() => _task.GetAwaiter().GetResult();

            public void OnCompleted(Action continuation) => _task.GetAwaiter().OnCompleted(continuation);

            public void UnsafeOnCompleted(Action continuation) => _task.GetAwaiter().UnsafeOnCompleted(continuation);
        }
    }
}
