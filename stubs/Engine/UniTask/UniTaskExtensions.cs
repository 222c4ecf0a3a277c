// Stand-in for UniTask's extension methods (Forget, Task conversions); Forget logs a failure with
// Debug.LogException once the task ends.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public static class UniTaskExtensions
    {
        public static void Forget(this UniTask task) => ReportWhenDone(task.AsTask());

        public static UniTask AsUniTask(this Task task) => new UniTask(task);

        private static void ReportWhenDone(Task task)
        {
            if (task.IsCompleted)
            {
                Report(task);
                return;
            }
            task.GetAwaiter().OnCompleted(() => Report(task));
        }

        private static void Report(Task task)
        {
            if (!task.IsFaulted)
            {
                return;
            }
            foreach (Exception e in task.Exception.InnerExceptions)
            {
                Debug.LogException(e);
            }
        }
    }
}
