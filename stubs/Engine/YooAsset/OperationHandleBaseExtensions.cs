// Stand-in for the UniTask bridge of YooAsset handles: awaiting a handle waits for its Task.
using YooAsset;

namespace Cysharp.Threading.Tasks
{
    public static class OperationHandleBaseExtensions
    {
        public static UniTask ToUniTask(this HandleBase handle) => handle.Task.AsUniTask();

        public static UniTask.Awaiter GetAwaiter(this HandleBase handle) => handle.ToUniTask().GetAwaiter();
    }
}
