// Stand-in for the UniTask bridge of YooAsset handles: ToUniTask waits for the handle's Task.
using YooAsset;

namespace Cysharp.Threading.Tasks
{
    public static class OperationHandleBaseExtensions
    {
        public static UniTask ToUniTask(this HandleBase handle) => handle.Task.AsUniTask();
    }
}
